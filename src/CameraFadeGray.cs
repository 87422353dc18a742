using UnityEngine;

/// <summary>
/// Image effect of the battle camera that turns the picture grey after a defeat. StartFadeGray
/// starts at a grey amount and raises it by step each frame until it is fully grey; the effect
/// only holds that amount (there is no renderer to draw it).
/// </summary>
public class CameraFadeGray : MonoBehaviour
{
    public float _grayAmount;

    private float _step;

    public void StartFadeGray(float from, float step)
    {
        _grayAmount = from;
        _step = step;
    }

    void Update()
    {
        if (_step > 0f && _grayAmount < 1f)
        {
            _grayAmount = Mathf.Clamp01(_grayAmount + _step);
        }
    }
}
