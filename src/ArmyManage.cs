using System.Collections;
using UnityEngine;

/// <summary>
/// One soldier of a general's troop. It is not a child of the general: each frame it walks to its
/// node under the general (the move node while marching or idle, the attack node while fighting),
/// faces where it goes or its target, and plays the animation of its status. It copies the
/// general's skin effects (flash, outline, transparency) and its hit reactions.
/// </summary>
public class ArmyManage : MonoBehaviour
{
    public int _id;

    private Transform _myTransform;
    private Transform _moveNode;
    private Transform _attackNode;
    private Transform _target;
    private float _speed = 6f;
    private ArmyStatus _status = ArmyStatus.ARMY_STATUS_IDLE;
    private bool _isPause;
    private bool _isRunning;

    private Animator _animator;
    private SkinnedMeshRenderer _skinRender;
    private Material _originalMat;
    private Material _colorMat;
    private Material _outlineMat;
    private Material _transparentMat;

    public Transform MyTransform
    {
        get { return _myTransform; }
    }

    public Transform MoveNodeTransform
    {
        get { return _moveNode; }
    }

    public Transform AttackNodeTransform
    {
        get { return _attackNode; }
    }

    public Transform Target
    {
        get { return _target; }
        set { _target = value; }
    }

    public float Speed
    {
        get { return _speed; }
        set { _speed = value; }
    }

    /// <summary>
    /// The three effect materials are shared by the troop; they take this model's texture. The
    /// army's table row is the general's; the soldier needs nothing from it.
    /// </summary>
    public void Init(WSArmyInfo armyInfo, Transform moveNode, Transform attackNode, Material colorMat, Material outlineMat, Material transparentMat)
    {
        _myTransform = transform;
        _moveNode = moveNode;
        _attackNode = attackNode;
        _colorMat = colorMat;
        _outlineMat = outlineMat;
        _transparentMat = transparentMat;
        _animator = GetComponentInChildren<Animator>();
        _skinRender = GetComponentInChildren<SkinnedMeshRenderer>();
        if (_skinRender != null)
        {
            _originalMat = _skinRender.sharedMaterial;
            if (_originalMat != null)
            {
                _colorMat.mainTexture = _originalMat.mainTexture;
                _outlineMat.mainTexture = _originalMat.mainTexture;
                _transparentMat.mainTexture = _originalMat.mainTexture;
            }
        }
        PlayAni("idle");
    }

    public void UpdateGame(float deltaTime)
    {
        if (_isPause || _status == ArmyStatus.ARMY_STATUS_DIE || _myTransform == null)
        {
            return;
        }
        Transform node = _status == ArmyStatus.ARMY_STATUS_ATTACK ? _attackNode : _moveNode;
        if (node == null)
        {
            return;
        }
        Vector3 pos = _myTransform.position;
        Vector3 goal = new Vector3(node.position.x, pos.y, node.position.z);
        Vector3 dir = goal - pos;
        float distance = dir.magnitude;
        // A soldier left behind runs up to half again as fast as its general to catch up.
        float step = _speed * 1.5f * deltaTime;
        if (distance > 0.1f)
        {
            _myTransform.rotation = Quaternion.LookRotation(dir);
            _myTransform.position = distance <= step ? goal : pos + dir * (step / distance);
            SetRunning(true);
        }
        else
        {
            SetRunning(false);
            if (_status == ArmyStatus.ARMY_STATUS_ATTACK && _target != null)
            {
                Vector3 look = _target.position - pos;
                look.y = 0f;
                if (look.sqrMagnitude > 0f)
                {
                    _myTransform.rotation = Quaternion.LookRotation(look);
                }
            }
            else if (node.parent != null)
            {
                _myTransform.rotation = node.parent.rotation;
            }
        }
    }

    /// <summary>
    /// Death is final: the soldier falls, sinks and is removed.
    /// </summary>
    public void SetNextStatus(ArmyStatus status)
    {
        if (_status == ArmyStatus.ARMY_STATUS_DIE || _status == status)
        {
            return;
        }
        _status = status;
        if (_status == ArmyStatus.ARMY_STATUS_DIE)
        {
            if (_animator != null)
            {
                _animator.enabled = true;
            }
            PlayAni("die");
            StartCoroutine(Die());
        }
    }

    private IEnumerator Die()
    {
        yield return new WaitForSeconds(2f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.position.x, -1f, transform.position.z), "time", 2f));
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Swings with the general, only while fighting.
    /// </summary>
    public void ArmyAttack()
    {
        if (_isPause || _status != ArmyStatus.ARMY_STATUS_ATTACK)
        {
            return;
        }
        PlayAni(Random.Range(0, 2) == 0 ? "attack1" : "attack2");
    }

    /// <summary>
    /// Archers loose a volley together.
    /// </summary>
    public void ShootMultipleArrows()
    {
        if (_isPause || _status == ArmyStatus.ARMY_STATUS_DIE)
        {
            return;
        }
        PlayAni("attack2");
    }

    /// <summary>
    /// When the general is hit, one soldier in three flinches with it.
    /// </summary>
    public void MainBeAttack()
    {
        if (_isPause || _status == ArmyStatus.ARMY_STATUS_DIE)
        {
            return;
        }
        if (Random.Range(0, 3) == 0)
        {
            PlayAni("beAttack");
        }
    }

    public void PlayHitFly(Quaternion rotation, bool hasAttacker)
    {
        PlayHit("hitFly", rotation, hasAttacker);
    }

    public void PlayHitBack(Quaternion rotation, bool hasAttacker)
    {
        PlayHit("hitBack", rotation, hasAttacker);
    }

    public void PlayHitUp()
    {
        if (_isPause || _status == ArmyStatus.ARMY_STATUS_DIE)
        {
            return;
        }
        PlayAni("hitUp");
    }

    /// <summary>
    /// With an attacker the soldier is first turned the way the blow throws it.
    /// </summary>
    private void PlayHit(string clipName, Quaternion rotation, bool hasAttacker)
    {
        if (_isPause || _status == ArmyStatus.ARMY_STATUS_DIE)
        {
            return;
        }
        if (hasAttacker)
        {
            _myTransform.rotation = rotation;
        }
        PlayAni(clipName);
    }

    public void PlayHappyAnimation()
    {
        if (_status == ArmyStatus.ARMY_STATUS_DIE)
        {
            return;
        }
        PlayAni("happy");
    }

    public void PauseAll()
    {
        _isPause = true;
        if (_animator != null)
        {
            _animator.enabled = false;
        }
    }

    public void CancelPauseAll()
    {
        _isPause = false;
        if (_animator != null)
        {
            _animator.enabled = true;
        }
    }

    public void ChangeSkinColor(Color color, bool blink)
    {
        if (_skinRender == null)
        {
            return;
        }
        _skinRender.sharedMaterial = _colorMat;
        _colorMat.SetColor("_Color", color);
        _colorMat.SetFloat("_sliderValue", blink ? 0.1f : 0f);
    }

    public void ChangeOutline()
    {
        if (_skinRender == null)
        {
            return;
        }
        _skinRender.sharedMaterial = _outlineMat;
        _outlineMat.SetColor("_Color", Color.white);
        _outlineMat.SetFloat("_sliderValue", 1f);
    }

    public void ChangeTransparent()
    {
        if (_skinRender == null)
        {
            return;
        }
        _skinRender.sharedMaterial = _transparentMat;
        _transparentMat.SetColor("_Color", new Color(0.553f, 0.553f, 0.553f, 0.3f));
    }

    public void ResetSkinShader()
    {
        if (_skinRender != null)
        {
            _skinRender.sharedMaterial = _originalMat;
        }
    }

    private void SetRunning(bool running)
    {
        if (_isRunning == running || _animator == null)
        {
            return;
        }
        _isRunning = running;
        _animator.SetBool("isRun", running);
    }

    private void PlayAni(string clipName)
    {
        if (_animator != null)
        {
            _animator.CrossFade(clipName, 0.2f);
        }
    }
}
