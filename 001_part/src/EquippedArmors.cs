public class EquippedArmors
{
    /// <summary>
    /// Armour ids run from 298 to 317 in sets of four (leather, chainmail, iron, diamond, gold),
    /// each set in the order helmet, chestplate, leggings, boots. Any other id is invalid.
    /// </summary>
    public static ArmorType CheckArmorType(int itemId)
    {
        if (itemId < 298 || itemId > 317)
        {
            return ArmorType.invalid;
        }
        switch ((itemId - 298) % 4)
        {
            case 0:
                return ArmorType.helmet;
            case 1:
                return ArmorType.chestplate;
            case 2:
                return ArmorType.leggings;
            default:
                return ArmorType.boots;
        }
    }
}
