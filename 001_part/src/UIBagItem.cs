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

    // NGUI sends OnClick to the tapped cell: chest loot goes to the bag; in the bag or inventory a
    // job is chosen in the Ready phase, a skill is used, armour goes on the selected armour slot,
    // or the item goes on (or swaps with) the selected toolbar slot.
    public void OnClick()
    {
        if (info == null)
        {
            return;
        }
        UIGameDirector director = UIGameDirector.mInstance;
        bool inBag = System.Array.IndexOf(director.inventoryBagItemObj, gameObject) >= 0;
        director.ShowItemInfo(info);
        if (System.Array.IndexOf(director.chestItemObj, gameObject) >= 0)
        {
            UIDataKit.ChestContainerItemToBag(info, director.curChestpos);
            director.OpenChest(ChestsManager.GetItemsInChest(director.curChestpos), BagContainer.instance.GetItems(), director.curChestpos);
        }
        else if (inBag && GameManager.instance.gamePlayingState == GamePlayingState.Read && GameManager.instance.gameState == GameState.Playing)
        {
            PlayerInfoManager._instance.mPlayerInfo.playerJobID = info.id;
        }
        else if (inBag || System.Array.IndexOf(director.inventoryItemObj, gameObject) >= 0)
        {
            string itemTag = GameDataKit.GetItemData((short)info.id)?.Tag;
            if (itemTag == "Skills")
            {
                GameSkillManager._instance.ClickBagInfo(info.id, info.index, info.num);
            }
            else if (itemTag == "Armor" && director.curArmorType != ArmorType.invalid)
            {
                if (inBag)
                    UIDataKit.BagSwapItemWithArmorContainer(info);
                else
                    UIDataKit.InventorySwapItemWithArmorContainer(info);
            }
            else if (director.selectToolToggle != null)
            {
                int slot = int.Parse(director.selectToolToggle.name.Split('_')[1]) - 1;
                bool slotEmpty = ShortcutContainer.instance.GetItemIdAtSlot(slot) == 0;
                if (inBag && slotEmpty)
                    UIDataKit.BagItemToShortcutContainer(info.index, slot);
                else if (inBag)
                    UIDataKit.ShortcutSwapItemWhitBag(slot, info.index);
                else if (slotEmpty)
                    UIDataKit.InventoryItemToShortcutContainer(info.index, slot);
                else
                    UIDataKit.ShortcutSwapItemWhitInventory(slot, info.index);
            }
        }
        director.RefreshInventoryBag();
        director.RefreshToolBar();
    }
}
