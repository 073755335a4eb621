/*
 * Holds the in-app purchase catalog as pairs of an internal key and a store product id, which the
 * constructor puts into IapDic. Purchaser registers every pair with the store, and its
 * ProcessPurchase matches the key constants to grant rewards.
 */
using System.Collections.Generic;
using UnityEngine;

public class IAPUtil
{
    public const string Iap_Coins100_Key = "Iap_Coins100";
    public const string Iap_Coins500_Key = "Iap_Coins500";
    public const string Iap_NameChangeCard_Key = "Iap_NameChangeCard";
    public const string Iap_Skillspackage1month_Key = "Iap_Skillspackage1month";
    public const string Iap_Professionalvip1month_Key = "Iap_Professionalvip1month";

    public const string Iap_Coins100 = "com.survivalgames.coins100";
    public const string Iap_Coins500 = "com.survivalgames.coins500";
    public const string Iap_NameChangeCard = "com.survivalgames.nicknamecard";
    public const string Iap_Skillspackage1month = "com.survivalgames.skillvip";
    public const string Iap_Professionalvip1month = "com.survivalgames.professionvip";


    public Dictionary<string, string> IapDic = new Dictionary<string, string>();

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so every key constant must stay distinct.
    /// </summary>
    public IAPUtil()
    {
        IapDic.Add(Iap_Coins100_Key, Iap_Coins100);
        IapDic.Add(Iap_Coins500_Key, Iap_Coins500);
        IapDic.Add(Iap_NameChangeCard_Key, Iap_NameChangeCard);
        IapDic.Add(Iap_Skillspackage1month_Key, Iap_Skillspackage1month);
        IapDic.Add(Iap_Professionalvip1month_Key, Iap_Professionalvip1month);

    }

}
