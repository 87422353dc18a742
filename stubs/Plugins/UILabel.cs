// Stands in for NGUI's UILabel: a widget showing text (with NGUI's [rrggbb] colour codes kept as written).
public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
    }

    public string text = "";
    public Effect effectStyle = Effect.None;
}
