using UnityEngine;

/// <summary>
/// A word that floats up from a general's head bar: Init moves it by offset (local units) over
/// moveTime seconds, and it is removed lifeTime seconds after Init.
/// </summary>
public class UIDropHp : MonoBehaviour
{
    public UILabel _label;

    private Vector3 _from;
    private Vector3 _offset;
    private float _moveTime;
    private float _lifeTime;
    private float _time;

    public void Init(Vector3 offset, float moveTime, float lifeTime)
    {
        _from = transform.localPosition;
        _offset = offset;
        _moveTime = moveTime;
        _lifeTime = lifeTime;
        _time = 0f;
    }

    void Update()
    {
        if (_lifeTime <= 0f)
        {
            return;
        }
        _time += Time.deltaTime;
        float k = _moveTime > 0f ? Mathf.Clamp01(_time / _moveTime) : 1f;
        transform.localPosition = _from + _offset * k;
        if (_time >= _lifeTime)
        {
            _lifeTime = 0f;
            PGResouceManage.Instance.DestroyRes(gameObject, 0f);
        }
    }
}
