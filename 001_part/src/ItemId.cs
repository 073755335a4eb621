/// <summary>
/// Item ids with a meaning of their own.
/// </summary>
public class ItemId
{
    /// <summary>
    /// The id of an empty slot.
    /// </summary>
    public const int NULL = 0;
}

public enum MiniItemID
{
    NONE = 0,
    Bow = 261,
    Arrow = 262,
    Snowball = 332,
}

/// <summary>
/// The store's IAP buttons are named "..._N", N being the tag that SWPaymentDirector.BuyItem takes:
/// 1 to 5 are store purchases, 6 to 12 are bought with coins.
/// </summary>
public enum IAPItemTag
{
}

/// <summary>
/// The armour slots. The names are lower case because ToString is compared with the second part
/// of an armour icon name, such as "iron_helmet".
/// </summary>
public enum ArmorType
{
    invalid,
    helmet,
    chestplate,
    leggings,
    boots,
}
