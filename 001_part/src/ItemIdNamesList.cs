/// <summary>
/// Item names and icon names from the item table (GameDataKit). The empty slot id 0, and an id
/// with no row, give an empty string.
/// </summary>
public class ItemIdNamesList
{
    public static string GetItemName(int id, int subId)
    {
        ItemData itemData = GetItemData(id);
        return itemData == null ? string.Empty : itemData.Name;
    }

    public static string GetItemIcon(int id, int subId)
    {
        ItemData itemData = GetItemData(id);
        return itemData == null ? string.Empty : itemData.Icon;
    }

    static ItemData GetItemData(int id)
    {
        return id == ItemId.NULL ? null : GameDataKit.GetItemData((short)id);
    }
}
