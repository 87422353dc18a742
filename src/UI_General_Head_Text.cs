using System.Collections;
using UnityEngine;

/// <summary>
/// The numbers and words that pop up over one general's head. Each Add clones the template label,
/// styles it, grows it from its min to its max scale while it rises, then removes it. The object
/// keeps facing the battle camera.
/// </summary>
public class UI_General_Head_Text : MonoBehaviour
{
    public UILabel _label;
    public float _showTime = 0.8f;
    public float _riseHeight = 60f;

    private Camera _camera;

    public void Init(Camera camera)
    {
        _camera = camera;
        if (_label != null)
        {
            _label.gameObject.SetActive(false);
        }
    }

    public void Add(UIGeneralHeadInfo info)
    {
        if (_label == null)
        {
            return;
        }
        GameObject go = NGUITools.AddChild(gameObject, _label.gameObject);
        go.SetActive(true);
        UILabel label = go.GetComponent<UILabel>();
        label.text = info._text;
        UILabelStyleManage.Apply(label, info._style);
        StartCoroutine(PlayPop(go, info._minScale, info._maxScale));
    }

    private IEnumerator PlayPop(GameObject go, float minScale, float maxScale)
    {
        float t = 0f;
        while (t < _showTime && go != null)
        {
            float k = t / _showTime;
            go.transform.localScale = Vector3.one * (minScale + (maxScale - minScale) * k);
            go.transform.localPosition = new Vector3(0f, _riseHeight * k, 0f);
            yield return null;
            t += Time.deltaTime;
        }
        if (go != null)
        {
            Destroy(go);
        }
    }

    void LateUpdate()
    {
        if (_camera != null)
        {
            transform.rotation = _camera.transform.rotation;
        }
    }
}
