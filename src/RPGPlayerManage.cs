using System.Collections;
using UnityEngine;

/// <summary>
/// A figure on the town map, the local player or another one. Move walks it straight toward a
/// target at a speed each frame, facing where it goes, until it arrives and stands; its name
/// plate follows it. IsChange tells whether it started, turned or stopped since ResetChange, so
/// the town reports its position once per change.
/// </summary>
public class RPGPlayerManage : MonoBehaviour
{
    private const float TitleHeight = 3.2f;

    public Transform _myTransform;
    public RPGPlayerTitle _playerTitle;

    private ixteTro.OtherRoleMoveInfo _roleInfo;
    private string _modelPath;
    private GameObject _model;
    private bool _isShow = true;
    private RPGPlayerStatus _status = RPGPlayerStatus.RPGPLAYER_STATUS_IDLE;
    private bool _change = false;
    private Vector3 _target;
    private Vector3 _direction = Vector3.zero;
    private float _speed;
    private int _loadDelay = 0;

    public long PlayerId
    {
        get { return _roleInfo.role.roleId; }
    }

    public ixteTro.OtherRoleMoveInfo RoleInfo
    {
        get { return _roleInfo; }
    }

    public RPGPlayerStatus Status
    {
        get { return _status; }
    }

    public bool IsShowModel
    {
        get { return _isShow; }
    }

    /// <summary>
    /// The local player, with the model it has chosen.
    /// </summary>
    public void Init(ixteTro.RoleCardInfo role, string modelPath, ixteTro.OfficerQualityLevel quality, GameObject titlePanel)
    {
        ixteTro.OtherRoleMoveInfo info = new ixteTro.OtherRoleMoveInfo();
        info.role = role;
        Setup(info, titlePanel);
        UpdateModel(modelPath, quality);
    }

    /// <summary>
    /// Another player. Its model loads framCount frames later, so that many arrivals at once
    /// spread their loading.
    /// </summary>
    public void init(ixteTro.OtherRoleMoveInfo info, GameObject titlePanel, int framCount)
    {
        Setup(info, titlePanel);
        _playerTitle.UpdateTitle(info.roleTitleId);
        WSGeneralInfo general = Game.getGame()._wsGeneralInfoContainer.GetPrototype(info.role.roleIcon);
        _modelPath = general != null ? general.ModelPath() : null;
        _loadDelay = framCount + 1;
    }

    private void Setup(ixteTro.OtherRoleMoveInfo info, GameObject titlePanel)
    {
        _roleInfo = info;
        _myTransform = transform;
        _target = _myTransform.position;

        CapsuleCollider capsule = gameObject.AddComponent<CapsuleCollider>();
        capsule.center = new Vector3(0f, 1.5f, 0f);
        capsule.radius = 1f;
        capsule.height = 3.5f;

        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/RPG/RPGPlayerTitle", ".prefab", typeof(GameObject), false);
        GameObject obj = UIRootManage.AddChild(titlePanel, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        NGUITools.SetLayer(obj, titlePanel.layer);
        _playerTitle = obj.GetComponent<RPGPlayerTitle>();
        _playerTitle.UpdateInfo(info.role);
    }

    void Update()
    {
        if (_loadDelay > 0)
        {
            _loadDelay--;
            if (_loadDelay == 0)
            {
                StartCoroutine(LoadModel());
            }
        }

        if (_status == RPGPlayerStatus.RPGPLAYER_STATUS_MOVE)
        {
            Vector3 pos = _myTransform.position;
            Vector3 to = new Vector3(_target.x, pos.y, _target.z);
            float step = _speed * Time.deltaTime;
            float distance = Vector3.Distance(pos, to);
            if (distance <= step)
            {
                _myTransform.position = to;
                StopMove();
            }
            else
            {
                _myTransform.position = pos + (to - pos) * (step / distance);
            }
        }
    }

    void LateUpdate()
    {
        if (_playerTitle != null)
        {
            _playerTitle.transform.position = _myTransform.position + Vector3.up * TitleHeight;
        }
    }

    public void Move(Vector3 target, float speed)
    {
        Vector3 pos = _myTransform.position;
        Vector3 direction = new Vector3(target.x - pos.x, 0f, target.z - pos.z);
        if (direction.sqrMagnitude < 0.0001f)
        {
            return;
        }
        direction = direction.normalized;
        // Walking on in nearly the same direction is no change; starting or turning is.
        float dot = direction.x * _direction.x + direction.z * _direction.z;
        if (_status != RPGPlayerStatus.RPGPLAYER_STATUS_MOVE || dot < 0.99f)
        {
            _change = true;
        }
        _direction = direction;
        _target = target;
        _speed = speed;
        if (_status != RPGPlayerStatus.RPGPLAYER_STATUS_MOVE)
        {
            _status = RPGPlayerStatus.RPGPLAYER_STATUS_MOVE;
            PlayAnimation("run");
        }
        _myTransform.LookAt(new Vector3(target.x, pos.y, target.z));
    }

    /// <summary>
    /// Walks to the target at the configured speed (the map has no obstacles to route around).
    /// </summary>
    public void Navigation(Vector3 target)
    {
        Move(target, Game.getGame()._config._RPGPlayerMoveSpeed);
    }

    public void StopMove()
    {
        if (_status == RPGPlayerStatus.RPGPLAYER_STATUS_MOVE)
        {
            _status = RPGPlayerStatus.RPGPLAYER_STATUS_IDLE;
            _change = true;
            PlayAnimation("idle");
        }
    }

    public bool IsChange()
    {
        return _change;
    }

    public void ResetChange()
    {
        _change = false;
    }

    /// <summary>
    /// Squared distance on the ground (x and z) from this figure to pos.
    /// </summary>
    public float SqrDistance(Vector3 pos)
    {
        float dx = pos.x - _myTransform.position.x;
        float dz = pos.z - _myTransform.position.z;
        return dx * dx + dz * dz;
    }

    public void Show(bool show)
    {
        _isShow = show;
        if (_model != null)
        {
            NGUITools.SetActive(_model, show);
        }
        NGUITools.SetActive(_playerTitle.gameObject, show);
    }

    public void UpdateModel(string modelPath, ixteTro.OfficerQualityLevel quality)
    {
        _modelPath = modelPath;
        if (_model != null)
        {
            PGResouceManage.Instance.DestroyRes(_model);
            _model = null;
        }
        StartCoroutine(LoadModel());
    }

    /// <summary>
    /// The local player's plate, after its level or name changed.
    /// </summary>
    public void UpdateTitle()
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        _roleInfo.role.roleLevel = player._level;
        _roleInfo.role.roleName = player._nickName;
        _roleInfo.role.vipLevel = player._VIP;
        _playerTitle.UpdateInfo(_roleInfo.role);
    }

    public void Remove()
    {
        if (_playerTitle != null)
        {
            PGResouceManage.Instance.DestroyRes(_playerTitle.gameObject);
        }
        Destroy(gameObject);
    }

    private IEnumerator LoadModel()
    {
        if (string.IsNullOrEmpty(_modelPath))
        {
            yield break;
        }
        PGResultObject refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, _modelPath, ".prefab", typeof(GameObject), true));
        GameObject model = (GameObject)refRes.Obj;
        if (model == null)
        {
            yield break;
        }
        model.transform.parent = _myTransform;
        model.transform.localPosition = Vector3.zero;
        model.transform.localScale = Vector3.one;
        model.transform.localRotation = Quaternion.identity;
        NGUITools.SetLayer(model, gameObject.layer);
        _model = model;
        NGUITools.SetActive(_model, _isShow);
        PlayAnimation(_status == RPGPlayerStatus.RPGPLAYER_STATUS_MOVE ? "run" : "idle");
    }

    private void PlayAnimation(string state)
    {
        if (_model == null)
        {
            return;
        }
        Animator animator = _model.GetComponentInChildren<Animator>();
        if (animator != null)
        {
            animator.Play(state);
        }
    }
}
