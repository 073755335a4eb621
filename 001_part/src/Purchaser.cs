/*
 * Connects the game to Unity IAP. Awake registers every IAPUtil entry as a consumable product and
 * starts initialization with this object as listener. The store then calls either OnInitialized,
 * which keeps the controller and the Apple extensions, or OnInitializeFailed. BuyItem and
 * OnPurchaseClicked start a purchase through the controller. ProcessPurchase grants coins, a name
 * card or VIP time according to the product key, then updates the store UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

//Purchase IStoreListener
public class Purchaser : MonoBehaviour, IStoreListener
{
    public static Purchaser mInstance;
    
    private IStoreController m_Controller;

    private IAppleExtensions m_AppleExtensions;

    public IAPUtil iapUtil;

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    void Awake()
    {
        // Assigned without a check, so the last Purchaser to wake replaces any earlier one.
        // OnDestroy clears the slot only while it still points to this object.
        mInstance = this; 
        iapUtil = new IAPUtil();
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (KeyValuePair<string , string> item in iapUtil.IapDic)
        {
            // The key is the product id the game matches on. The value is the store-specific id,
            // registered here under the Google Play store name.
            builder.AddProduct(item.Key, ProductType.Consumable, new IDs() { { item.Value, GooglePlay.Name } });
        }
        // Initialization finishes later through OnInitialized or OnInitializeFailed. Until then
        // m_Controller and m_AppleExtensions stay null.
        UnityPurchasing.Initialize(this, builder);

    }

    #region IStoreListener

    /// <summary>
    /// Tells the store UI that the purchase failed, then logs the product id and the reason.
    /// </summary>
    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        UIStoreDirector.mInstance.PurchaseFail();
        Debug.Log("@@@@@@Purchase failed: " + item.definition.id);
        Debug.Log(r);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log("@@@@@@Purchase OK: " + e.purchasedProduct.definition.id);
        Debug.Log("@@@@@@Receipt: " + e.purchasedProduct.receipt);

        // Matches the product key registered in Awake. An unknown key grants nothing, but the UI
        // is still told the purchase succeeded.
        switch (e.purchasedProduct.definition.id)
        {
            case IAPUtil.Iap_Coins100_Key:
                UserDataKit.AddNewCoins(100);
                break;
            case IAPUtil.Iap_Coins500_Key:
                UserDataKit.AddNewCoins(500);
                break ;
            case IAPUtil.Iap_NameChangeCard_Key:
                UserDataKit.AddNameCardCount(1);
                break ;
            case IAPUtil.Iap_Skillspackage1month_Key:
                //2592000 = 60 * 60 * 24 * 30
                UserDataKit.AddUserSkillVipTime(2592000);
                break;
            case IAPUtil.Iap_Professionalvip1month_Key:
                //2592000 = 60 * 60 * 24 * 30
                UserDataKit.AddUserJobVipTime(2592000);
                break;
            default:
                break;
        }

        UIStoreDirector.mInstance.PurchaseSuccess();
        UIStoreDirector.mInstance.RefreshCoinLabel();
        //signal that we handled the purchase - this will cause it to be removed on Apple app stores
        //on Google play, this doesn't matter as it is a consumable and google is able to tell we've purchased it already
        return PurchaseProcessingResult.Complete;
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("@@@@@@@@@@@@@@ OnInitialized: ");
        Debug.Log("@@@@@@@@@@@@@@ controller: "+ controller.products.all[0].definition.storeSpecificId);
        //purchasing is a subsystem of Unity Services.
        m_Controller = controller;
        //Reference to the Apple App Store extensions.
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
    }
    

    public void OnPurchaseClicked(string productId)
    {
        //called when a purchase is to be initiated
        Debug.Log("@@@@@@@@@@OnPurchaseClicked,m_Controller= "+ m_Controller);
        // Needs OnInitialized to have run first. The result arrives later through ProcessPurchase
        // or OnPurchaseFailed.
        m_Controller.InitiatePurchase(productId);
    }

    private void OnTransactionsRestored(bool success)
    {
        Debug.Log("@@@@@@@@Transactions restored: " + success);
    }

    public void RestoredEvent()
    {
        // Uses the Apple extensions kept by OnInitialized. OnTransactionsRestored logs the
        // outcome.
        m_AppleExtensions.RestoreTransactions(OnTransactionsRestored);
        Debug.Log("@@@@@@@@@@Restore");
    }
    private void OnDeferred(Product item)
    {
        Debug.Log("@@@@@@@@@@@@Purchase deferred: " + item.definition.id);
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("@@@@@@@@@@@@@@ OnInitializeFailed: ");
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("@@@@@@@@@@@@ Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                Debug.Log("@@@@@@@@@@@@@ Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debug.Log("@@@@@@@@@@@@@@ No products available for purchase!");
                break;
        }
    }
    #endregion

    #region

    /// <summary>
    /// Passes the product key, one of the IAPUtil key constants, on to OnPurchaseClicked.
    /// </summary>
    public void BuyItem(string e)
    {
        Debug.Log("@@@@@@@@@purchaser.BuyItem");
        Debug.Log("@@@@@@@@@@@@@if (FB.IsLoggedIn)true");
        OnPurchaseClicked(e);
    }

    #endregion
}
