/*
 * Drives store purchases and the blocking panel shown while one is in progress. A single instance
 * survives scene loads and, on Awake, grants any pending count of item 801 saved in PlayerPrefs.
 * BuyItem(int) opens the panel first. It then either hands a product name to Purchaser or, for
 * coin-priced items, charges coins and grants items directly, ending in ProcessingPurchaseSuccess
 * or PurchaseFail. Both close the panel through CloseBlackPanel with a coloured result message.
 */
using UnityEngine;
using LitJson;


public class SWPaymentDirector : MonoBehaviour
{

    public static SWPaymentDirector mInstance;

    static SWPaymentDirector SWPaymentDirectorRef;
    public AudioClip[] coinClips;
    private AudioSource mAudioSource;
    public int[] coinCount;

    //购买和获取钻石过程中的阻挡页面
    public GameObject blackPanel;

    void Awake()
    {
        // The first instance is kept across scenes; any later one destroys its own GameObject.
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(mInstance); // 保证过程中不被销毁
            mAudioSource = GetComponent<AudioSource>();
            // A value of -1 means the key was never stored, which grants 3 of item 801; a positive
            // stored count is granted as is. Both paths reset the key to 0, so later launches
            // grant nothing until the value is set above 0 again.
            int num = PlayerPrefs.GetInt("CurSprintPotionNum", -1);
            if (num > 0)
            {
                UIDataKit.BuyIAPItemWithItemIDAndCount(801, num);
                PlayerPrefs.SetInt("CurSprintPotionNum", 0);
            }
            else if (num == -1)
            {
                UIDataKit.BuyIAPItemWithItemIDAndCount(801, 3);
                PlayerPrefs.SetInt("CurSprintPotionNum", 0);
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void BuyItem(string productId)
    {
    }

    public void RestorePurchases()
    {
    }


    public void OpenBlackPanel()
    {
        //真正发起购买的时候，重新设置文字和动画、激活物体
        UIStoreDirector.mInstance.purchaseLabel.alpha = 1;
        // Alpha is forced back to 1 because the label's TweenAlpha, replayed in CloseBlackPanel,
        // changes it.
        UIStoreDirector.mInstance.purchaseLabel.text = "Purchasing...";
        blackPanel.SetActive(true);
    }

    public void CloseBlackPanel(bool isSuccess)
    {
        if (isSuccess)
            UIStoreDirector.mInstance.purchaseLabel.text = ToolClass.ColorString("Purchase success.", "[66CD00]");
        else
            UIStoreDirector.mInstance.purchaseLabel.text = ToolClass.ColorString("Purchase failed.", "[FF0000]");

        // Resetting before Play restarts the tween from its beginning each time, even if the
        // previous run has not finished.
        UIStoreDirector.mInstance.purchaseLabel.GetComponent<TweenAlpha>().ResetToBeginning();
        UIStoreDirector.mInstance.purchaseLabel.GetComponent<TweenAlpha>().Play();

        blackPanel.SetActive(false);
    }



    public void BuyItem(int iapIndex)
    {
        OpenBlackPanel();
        switch (iapIndex)
        {
            // Cases 1 to 5 only start a store purchase through Purchaser; the panel is still open
            // when this method returns.
            case 1:
                Purchaser.mInstance.BuyItem("Iap_Coins100");
                break;
            case 2:
                Purchaser.mInstance.BuyItem("Iap_Coins500");
                break;
            case 3:
                Purchaser.mInstance.BuyItem("Iap_Professionalvip1month");
                break;
            case 4:
                Purchaser.mInstance.BuyItem("Iap_Skillspackage1month");
                break;
            case 5:
                Purchaser.mInstance.BuyItem("Iap_NameChangeCard");
                break;
            case 6:
                // Coins are subtracted first and the balance is checked afterwards; a negative
                // result refunds the same amount. Example: with 1 coin, 1 - 2 = -1, so the lack
                // prompt shows, 2 is added back to restore 1, and the purchase fails.
                UserDataKit.SubNewCoins(2);
                if (UserDataKit.GetNewCoins() < 0)
                {
                    UIStoreDirector.mInstance.ShowCoinsLack();
                    UserDataKit.AddNewCoins(2);
                    PurchaseFail();
                }
                else
                {
                    //背包环境和道具栏都要添加
                    UIDataKit.BuyIAPItemWithItemIDAndCount(260, 1);
                    // Passing null matches no product case in ProcessingPurchaseSuccess, so that
                    // call only closes the panel with the success message and refreshes the coin
                    // label.
                    ProcessingPurchaseSuccess(null);
                    UIStoreDirector.mInstance.RefreshCoinLabel();
                }
                break;
            case 7:
                // The price here is AddCount, 50 coins. That constant is also the grant size in
                // AddFood and AddFruit, so changing it changes both.
                UserDataKit.SubNewCoins(AddCount);
                if (UserDataKit.GetNewCoins() < 0)
                {
                    UIStoreDirector.mInstance.ShowCoinsLack();
                    UserDataKit.AddNewCoins(AddCount);
                    PurchaseFail();
                }
                else
                {
                    //背包环境和道具栏都要添加
                    UIDataKit.BuyIAPItemWithItemIDAndCount(260, 30);
                    UIStoreDirector.mInstance.RefreshCoinLabel();
                    ProcessingPurchaseSuccess(null);
                }
                break;
            // Cases 8 to 12 repeat the charge, check and refund pattern, each with its own price
            // and item id.
            case 8:
                UserDataKit.SubNewCoins(6);
                if (UserDataKit.GetNewCoins() < 0)
                {
                    UIStoreDirector.mInstance.ShowCoinsLack();
                    UserDataKit.AddNewCoins(6);
                    PurchaseFail();
                }
                else
                {
                    UIDataKit.BuyIAPItemWithItemIDAndCount(319, 1);
                    UIStoreDirector.mInstance.RefreshCoinLabel();
                    ProcessingPurchaseSuccess(null);
                }
                break;
            case 9:
                UserDataKit.SubNewCoins(100);
                if (UserDataKit.GetNewCoins() < 0)
                {
                    UIStoreDirector.mInstance.ShowCoinsLack();
                    UserDataKit.AddNewCoins(100);
                    PurchaseFail();
                }
                else
                {
                    UIDataKit.BuyIAPItemWithItemIDAndCount(319, 20);
                    UIStoreDirector.mInstance.RefreshCoinLabel();
                    ProcessingPurchaseSuccess(null);
                }
                break;
            case 10:
                UserDataKit.SubNewCoins(20);
                if (UserDataKit.GetNewCoins() < 0)
                {
                    UIStoreDirector.mInstance.ShowCoinsLack();
                    UserDataKit.AddNewCoins(20);
                    PurchaseFail();
                }
                else
                {
                    UIDataKit.BuyIAPItemWithItemIDAndCount(801, 1);
                    UIStoreDirector.mInstance.RefreshCoinLabel();
                    ProcessingPurchaseSuccess(null);
                }
                break;
            case 11:
                UserDataKit.SubNewCoins(20);
                if (UserDataKit.GetNewCoins() < 0)
                {
                    UIStoreDirector.mInstance.ShowCoinsLack();
                    UserDataKit.AddNewCoins(20);
                    PurchaseFail();
                }
                else
                {
                    UIDataKit.BuyIAPItemWithItemIDAndCount(802, 1);
                    UIStoreDirector.mInstance.RefreshCoinLabel();
                    ProcessingPurchaseSuccess(null);
                }
                break;
            case 12:
                UserDataKit.SubNewCoins(20);
                if (UserDataKit.GetNewCoins() < 0)
                {
                    UIStoreDirector.mInstance.ShowCoinsLack();
                    UserDataKit.AddNewCoins(20);
                    PurchaseFail();
                }
                else
                {
                    UIDataKit.BuyIAPItemWithItemIDAndCount(803, 1);
                    UIStoreDirector.mInstance.RefreshCoinLabel();
                    ProcessingPurchaseSuccess(null);
                }
                break;
        }
    }


    /// <summary>
    /// 购买成功
    /// </summary>
    public void ProcessingPurchaseSuccess(string productId)
    {
        //关闭阻挡框
        CloseBlackPanel(true);
        //处理对应的产品验证购买成功
        switch (productId)
        {
            // Durations are 60*60*24 seconds per day times 30 or 360 days; for example, 2,592,000
            // for 30 days.
            case SWIAPUtil.Iap_Professional1:
                UserDataKit.AddUserJobVipTime(60 * 60 * 24 * 30);
                break;

            case SWIAPUtil.Iap_Professional2:
                UserDataKit.AddUserJobVipTime(60 * 60 * 24 * 360);
                break;

            case SWIAPUtil.Iap_Skills1:
                UserDataKit.AddUserSkillVipTime(60 * 60 * 24 * 30);
                break;

            case SWIAPUtil.Iap_Skills2:
                UserDataKit.AddUserSkillVipTime(60 * 60 * 24 * 360);
                break;

            case SWIAPUtil.Iap_Food:
                AddFood();
                break;

            case SWIAPUtil.Iap_Fruit:
                AddFruit();
                break;
            case SWIAPUtil.Iap_Name:
                UserDataKit.AddNameCardCount(1);
                break;
            default:
                break;
        }
        // Runs for every product id, including null and unknown ones that fall through to default.
        UIStoreDirector.mInstance.RefreshCoinLabel();
    }

    private const int AddCount = 50;

    private void AddFood()
    {
        UIDataKit.BuyIAPItemWithItemIDAndCount(297, AddCount);
    }

    private void AddFruit()
    {
        UIDataKit.BuyIAPItemWithItemIDAndCount(260, AddCount);
    }

    public void PurchaseFail()
    {
        CloseBlackPanel(false);
    }


    public void RestoreFail()
    {
        CloseBlackPanel(false);
    }


    /// <summary>
    /// Restore success only shows the success message; nothing is granted here.
    /// </summary>
    public void ProcessingRestoreSuccess(string productId)
    {
        CloseBlackPanel(true);
    }



}
