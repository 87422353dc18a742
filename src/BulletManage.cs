using UnityEngine;

/// <summary>
/// A flying arrow or bolt. OnFire sends it from the bullet info's source to its target at its
/// speed: straight for a parallel shot, on an arc for the parabolas (PARABOLA2 flies higher).
/// On arrival it tells the owner with the handle it was fired with.
/// </summary>
public class BulletManage : MonoBehaviour
{
    private BulletInfo _info;
    private OnDelegateWithInt _finish;
    private int _handle;
    private float _flyTime;
    private float _time;
    private bool _flying;

    public void OnFire(BulletInfo info, OnDelegateWithInt finish, int handle)
    {
        _info = info;
        _finish = finish;
        _handle = handle;
        _time = 0f;
        float distance = Vector3.Distance(info._source, info._target);
        _flyTime = info._speed > 0f ? distance / info._speed : 0f;
        _flying = true;
        transform.position = info._source;
        Vector3 dir = info._target - info._source;
        if (dir.sqrMagnitude > 0f)
        {
            transform.rotation = Quaternion.LookRotation(dir);
        }
        if (_flyTime <= 0f)
        {
            Arrive();
        }
    }

    void Update()
    {
        if (!_flying)
        {
            return;
        }
        _time += Time.deltaTime;
        if (_time >= _flyTime)
        {
            Arrive();
            return;
        }
        float k = _time / _flyTime;
        Vector3 pos = _info._source + (_info._target - _info._source) * k;
        // An arc peaks halfway: a quarter of the distance high, half of it for PARABOLA2.
        float height = 0f;
        if (_info._type == BulletType.BULLET_TYPE_PARABOLA)
        {
            height = 0.25f;
        }
        else if (_info._type == BulletType.BULLET_TYPE_PARABOLA2)
        {
            height = 0.5f;
        }
        pos.y += height * Vector3.Distance(_info._source, _info._target) * 4f * k * (1f - k);
        Vector3 dir = pos - transform.position;
        if (dir.sqrMagnitude > 0f)
        {
            transform.rotation = Quaternion.LookRotation(dir);
        }
        transform.position = pos;
    }

    private void Arrive()
    {
        _flying = false;
        transform.position = _info._target;
        if (_finish != null)
        {
            _finish(_handle);
        }
    }
}
