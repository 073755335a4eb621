using UnityEngine;

/// <summary>
/// A bag, chest or toolbar cell. info is null for an empty cell.
/// </summary>
public class UIBagItem : MonoBehaviour
{
    public UISprite logoSprite;
    public UILabel numLabel;

    public BagItemInfo info;

    public void UpdateData(BagItemInfo infoArg, float scale)
    {
        info = infoArg;

        if (info != null)
        {
            logoSprite.spriteName = info.logoName;
            numLabel.text = info.num.ToString();
        }
        else
        {
            logoSprite.spriteName = "Null";
            numLabel.text = string.Empty;
        }

        transform.localScale = Vector3.one * scale;
    }
}
