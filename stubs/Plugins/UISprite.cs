// Stands in for NGUI's UISprite: a widget showing the named sprite of an atlas, possibly partly filled.
public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName = "";
    public float fillAmount = 1f;
}
