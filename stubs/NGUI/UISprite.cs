// Stand-in for NGUI: UISprite, a widget that shows an atlas sprite by name. Nothing is drawn.
public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1f;
}
