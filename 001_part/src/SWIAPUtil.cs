
/// <summary>
/// Store product identifiers, one per purchasable package. ProcessingPurchaseSuccess in
/// SWPaymentDirector switches on these exact strings to decide what a completed purchase grants.
/// </summary>
public class SWIAPUtil
{
    public const string Iap_Professional1 = "blitzsurvivalgames.iap.professionalpackage1s";
    public const string Iap_Professional2 = "blitzsurvivalgames.iap.professionalpackage2s";
    public const string Iap_Skills1 = "blitzsurvivalgames.iap.skillspackage1s";
    public const string Iap_Skills2 = "blitzsurvivalgames.iap.skillspackage2s";
    public const string Iap_Food = "blitzsurvivalgames.iap.foodpackages";
    public const string Iap_Fruit = "blitzsurvivalgames.iap.fruitpackages";

    public const string Iap_Name = "blitzsurvivalgames.iap.namechangecardss";



}
