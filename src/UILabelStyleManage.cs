using UnityEngine;

/// <summary>
/// The label looks of the battle's pop-up numbers: damage on our side red, on the enemy orange,
/// healing green, morale yellow or blue. Apply sets a label to one of them.
/// </summary>
public class UILabelStyleManage
{
    public enum UILabelStyle
    {
        STYLE_GRADIENT_RED = 1,
        STYLE_GRADIENT_RED2,
        STYLE_GRADIENT_ORANGE,
        STYLE_GRADIENT_ORANGE2,
        STYLE_GRADIENT_YELLOW,
        STYLE_GREEN,
        STYLE_BLUE,
        STYLE_ORANGE
    }

    /// <summary>
    /// Gradient styles (physical and magic damage, morale gain) are outlined; the plain ones are
    /// not.
    /// </summary>
    public static void Apply(UILabel label, UILabelStyle style)
    {
        label.effectStyle = UILabel.Effect.Outline;
        switch (style)
        {
            case UILabelStyle.STYLE_GRADIENT_RED:
                label.color = new Color(1f, 0.2f, 0.2f);
                break;
            case UILabelStyle.STYLE_GRADIENT_RED2:
                label.color = new Color(0.85f, 0.1f, 0.5f);
                break;
            case UILabelStyle.STYLE_GRADIENT_ORANGE:
                label.color = new Color(1f, 0.6f, 0.1f);
                break;
            case UILabelStyle.STYLE_GRADIENT_ORANGE2:
                label.color = new Color(1f, 0.8f, 0.3f);
                break;
            case UILabelStyle.STYLE_GRADIENT_YELLOW:
                label.color = Color.yellow;
                break;
            case UILabelStyle.STYLE_GREEN:
                label.effectStyle = UILabel.Effect.None;
                label.color = Color.green;
                break;
            case UILabelStyle.STYLE_BLUE:
                label.effectStyle = UILabel.Effect.None;
                label.color = new Color(0.3f, 0.6f, 1f);
                break;
            case UILabelStyle.STYLE_ORANGE:
                label.effectStyle = UILabel.Effect.None;
                label.color = new Color(1f, 0.6f, 0.1f);
                break;
        }
    }
}
