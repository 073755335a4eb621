// Stand-in for NGUI: UILabel, a widget that shows a text. Nothing is drawn.
public class UILabel : UIWidget
{
    public string text = "";
}
