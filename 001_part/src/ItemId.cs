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
/// The store's IAP buttons, named "..._N" with N the value here; SWPaymentDirector.BuyItem takes
/// the value. 1 to 5 are store purchases, 6 to 12 are bought with coins.
/// </summary>
public enum IAPItemTag
{
    Coins100 = 1,
    Coins500 = 2,
    ProfessionalVip1Month = 3,
    SkillsPackage1Month = 4,
    NameChangeCard = 5,
    Apple = 6,
    ApplePack = 7,
    Porkchop = 8,
    PorkchopPack = 9,
    SpeedPotion = 10,
    AttackPotion = 11,
    DefensePotion = 12,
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
