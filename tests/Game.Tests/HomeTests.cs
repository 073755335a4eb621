/*
 * Drives the Home, Store and Settings directors through the same handler methods their buttons,
 * toggles and sliders call, then checks the views, the labels and what UserDataKit and PlayerPrefs
 * saved. StandIn.Step and StandIn.Run advance frames, so work answered on a later frame (fades,
 * scene loads, store replies) is finished before the asserts. StandIn.Reset followed by Load
 * stands for a new launch over the saved data. Real-money purchases reach StandInStore, which
 * declines each one unless MarkNextPurchasePaid was called just before.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

// The Home screen's jobs, from the example's PreHome and Home scenes, through the handlers that its buttons and
// toggles call.
public class HomeTests : TestScene
{
    /// <summary>
    /// Read on every use rather than cached, so after a scene reload they reach the new director;
    /// the delete test relies on this when it compares with the old instance.
    /// </summary>
    static UIHomeDirector Home { get { return UIHomeDirector.mInstance; } }
    static UIStoreDirector Store { get { return UIStoreDirector.mInstance; } }
    static UISettingDirector Setting { get { return UISettingDirector.mInstance; } }

    // A store button: its name ends in the IAPItemTag value.
    static void Press(int iapItemTag)
    {
        // Press(12), for example, passes an object named "x_12", which the coin-store test shows
        // is the 20-coin defense potion.
        Store.IAPBuyBtnPressed(new GameObject("x_" + iapItemTag));
    }

    static int CountOf(int id)
    {
        // Adds persistentCount over every inventory stack with this id, so an item spread over
        // several cells is totalled, and an absent item gives 0.
        return InventoryContainer.instance.GetItems().Where(item => item.id == id).Sum(item => item.persistentCount);
    }

    static UISlider Slider(float value)
    {
        // A fresh widget is passed because the settings handlers read the value from their
        // argument, not from the director's own slider.
        UISlider slider = new GameObject("Slider").AddComponent<UISlider>();
        slider.value = value;
        return slider;
    }

    static UIToggle Toggle(bool value)
    {
        UIToggle toggle = new GameObject("Toggle").AddComponent<UIToggle>();
        toggle.value = value;
        return toggle;
    }

    [Fact]
    public void BootLoadsTheHomeWorldThenHomeWithTheNoticeAndGivesTheFirstLaunchGiftOnce()
    {
        // Read before booting because the first-launch gift adds to whatever count is already
        // there.
        int potions = CountOf(801);
        StandIn.LoadScene("PreHome");
        // Stops as soon as Home is active, or after 600 frames; the assert below then catches a
        // boot that never arrived.
        for (int i = 0; i < 600 && SceneManager.GetActiveScene().name != "Home"; i++)
            StandIn.Step();

        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.Equal(100, WorldGenerator.GetLoadMapProcess());
        Assert.NotNull(GameObject.FindWithTag("Home"));
        // The notice view is chosen one frame after Home becomes active, not on load.
        StandIn.Step();
        Assert.Equal(UIHomeDirector.CurViewTag.ImportantNoticeView, Home.curView);
        Assert.True(Home.m_ImportantNoticeView.activeSelf);
        Assert.False(Home.m_HomeView.activeSelf);
        Assert.Equal("V " + UserDataKit.GameVersion, Home.versionLabel.text);
        // The first-launch gift is three of item 801, and it is saved under NewInventory with its
        // id between tabs.
        Assert.Equal(potions + 3, CountOf(801));
        Assert.Contains("\t801\t", PlayerPrefs.GetString("NewInventory"));

        // The next start, once the notice was accepted: the Home view, and no second gift.
        UserDataKit.SetGDPRToggleStatus(true);
        // A second launch with the notice already accepted; the unchanged count shows the gift is
        // not given again.
        StandIn.Reset();
        Load("Home");
        Assert.Equal(UIHomeDirector.CurViewTag.HomeView, Home.curView);
        Assert.True(Home.m_HomeView.activeSelf);
        Assert.False(Home.m_ImportantNoticeView.activeSelf);
        Assert.Equal(potions + 3, CountOf(801));
    }

    [Fact]
    public void TheNoticeIsAcceptedOnceTheToggleIsOnAndThenReopensToSettings()
    {
        Load("Home");
        Assert.False(Home.acceptToggle.value);
        Assert.False(Home.acceptBtn.isEnabled);

        Home.acceptToggle.value = true;
        Home.AcceptToggleValueChanged(Home.acceptToggle);
        Assert.True(Home.acceptBtn.isEnabled);
        Home.acceptToggle.value = false;
        Home.AcceptToggleValueChanged(Home.acceptToggle);
        Assert.False(Home.acceptBtn.isEnabled);
        // Turning the toggle off both disables the button and greys its label.
        Assert.Equal(Color.gray, Home.acceptLabel.color);

        Home.acceptToggle.value = true;
        Home.AcceptToggleValueChanged(Home.acceptToggle);
        Home.AcceptBtnPressed();
        Assert.True(UserDataKit.GetGDPRToggleStatus());
        Assert.Equal(UIHomeDirector.CurViewTag.HomeView, Home.curView);
        Assert.False(Home.m_ImportantNoticeView.activeSelf);

        // Reopened from the settings: it shows the saved consent and goes back to the settings.
        Home.ToSettingView();
        // Opened from the Setting view, accepting returns there instead of to the Home view.
        Home.ToImportantNoticeView();
        Assert.True(Home.acceptToggle.value);
        Assert.True(Home.acceptBtn.isEnabled);
        Home.AcceptBtnPressed();
        Assert.Equal(UIHomeDirector.CurViewTag.SettingView, Home.curView);
        Assert.True(Home.m_SettingView.activeSelf);
    }

    [Fact]
    public void SettingsShowTheSavedValuesAndSaveAndApplyChanges()
    {
        UserDataKit.SetPlayerName("Kim");
        UserDataKit.SetSound(false);
        UserDataKit.SetFieldOfView(70f);
        UserDataKit.SetSensitivity(5f);
        Load("Home");
        Home.ToSettingView();

        Assert.Equal("Kim", Setting.playerNameInput.value);
        Assert.False(Setting.soundToggle.value);
        // The field-of-view slider maps 60–80 linearly: 70 reads as 0.5, and setting 0.25 below
        // saves 65.
        Assert.Equal(0.5f, Setting.viewFieldSlider.value, 3);
        Assert.Equal(">>> 70 <<<", Setting.viewFieldLabel.text);
        // Sensitivity maps 0–20 linearly: 5 reads as 0.25, and a slider at 1 saves 20.
        Assert.Equal(0.25f, Setting.sensitivitySlider.value, 3);
        Assert.False(Setting.audioListener.enabled);
        Assert.True(Setting.audiosource.mute);

        // An empty submission is ignored and keeps the saved name.
        Setting.playerNameInput.value = string.Empty;
        Setting.UsernameInputSubmit(Setting.playerNameInput);
        Assert.Equal("Kim", UserDataKit.GetPlayerName());
        Setting.playerNameInput.value = "Lee";
        Setting.UsernameInputSubmit(Setting.playerNameInput);
        Assert.Equal("Lee", UserDataKit.GetPlayerName());

        Setting.ViewFieldValueChanged(Slider(0.25f));
        Assert.Equal(65f, UserDataKit.GetFieldOfView());
        Assert.Equal(">>> 65 <<<", Setting.viewFieldLabel.text);
        Setting.SensitivityValueChanged(Slider(1f));
        Assert.Equal(20f, UserDataKit.GetSensitivity());

        Setting.SoundToggleValueChanged(Toggle(true));
        Assert.True(UserDataKit.GetSound());
        Assert.True(Setting.audioListener.enabled);
        Assert.False(Setting.audiosource.mute);
        Assert.True(Setting.audioManager.activeSelf);
        Setting.SoundToggleValueChanged(Toggle(false));
        Assert.False(UserDataKit.GetSound());
        Assert.False(Setting.audioListener.enabled);
        Assert.False(Setting.audioManager.activeSelf);
    }

    [Fact]
    public void SkinsPageFromTheEquippedOneAndUnlockForFiftyCoinsThenEquip()
    {
        UserDataKit.SetSkinName("skin003");
        Load("Home");
        Home.ToProfileView();
        Assert.True(Home.m_playerObj.activeSelf);
        // Skin indices start at 0, so skin003 is index 2.
        Assert.Equal(2, Home.skinIndex);
        Assert.Equal("skin003", PlayersManager.localPlayer.skinName);

        // Paging wraps: 2 → 1 → 0 → the last index, showing skin020, so there are twenty skins;
        // two NextSkin calls then go to skin001 and skin002.
        Home.PreSkin();
        Home.PreSkin();
        Home.PreSkin();
        Assert.Equal("skin020", PlayersManager.localPlayer.skinName);
        Home.NextSkin();
        Home.NextSkin();
        Assert.Equal("skin002", PlayersManager.localPlayer.skinName);
        // The unlock and equip buttons are updated one frame after paging.
        StandIn.Step();
        Assert.True(Home.m_UnlockSkin.activeSelf);
        Assert.False(Home.m_EquipSkin.activeSelf);

        // 49 coins are too few: they are given back and the tip fades in and out; exactly 50 are enough.
        UserDataKit.AddNewCoins(49);
        Home.UnlockSkin();
        StandIn.Run(10);
        Assert.Equal(49, UserDataKit.GetNewCoins());
        Assert.False(UserDataKit.GetSkinUnlocked("Skin_2"));
        // Ten frames in, the tip is midway through its fade, neither hidden nor fully shown.
        Assert.InRange(Home.purchaseInfoLabel.alpha, 0.1f, 0.9f);

        UserDataKit.AddNewCoins(1);
        Home.UnlockSkin();
        StandIn.Step();
        // 49 + 1 = 50 coins, all spent on the unlock.
        Assert.Equal(0, UserDataKit.GetNewCoins());
        Assert.True(UserDataKit.GetSkinUnlocked("Skin_2"));
        Assert.False(Home.m_UnlockSkin.activeSelf);
        Assert.True(Home.m_EquipSkin.activeSelf);

        Home.EquipSkin();
        StandIn.Step();
        Assert.Equal("skin002", UserDataKit.GetSkinName());
        Assert.False(Home.m_EquipSkin.activeSelf);
    }

    [Fact]
    public void TheFirstRenameIsFreeAndLaterOnesTakeANameCardOrOpenTheStore()
    {
        Load("Home");
        Home.ToProfileView();
        Home.OpenChangeNamePanel();
        Assert.True(Home.changeNamePanel.activeSelf);
        Assert.False(Home.m_playerObj.activeSelf);
        Assert.True(Home.changeNameOKBtn.activeSelf);
        Assert.False(Home.useNameCardBtn.activeSelf);

        // Closing drops what was typed.
        Home.newNameLabel.text = "Typo";
        Home.CloseChangeNamePanel();
        // Closing resets the label to the current name, which is still the default.
        Assert.Equal("Player", Home.newNameLabel.text);
        Assert.False(Home.changeNamePanel.activeSelf);
        Assert.True(Home.m_playerObj.activeSelf);

        Home.OpenChangeNamePanel();
        Home.newNameLabel.text = "Alex";
        Home.ChangeNameOKBtnPress();
        Assert.Equal("Alex", UserDataKit.GetPlayerName());
        Assert.Equal("Alex", Store.nameLabel.text);

        Home.OpenChangeNamePanel();
        // With the free rename used, the panel offers the name card button instead of OK.
        Assert.False(Home.changeNameOKBtn.activeSelf);
        Assert.True(Home.useNameCardBtn.activeSelf);
        Home.newNameLabel.text = "Sam";
        Home.ChangeNameOKBtnPress();
        // Without a card the rename is refused, the typed name is reset to the current one, and
        // the store opens so a card can be bought.
        Assert.Equal("Alex", UserDataKit.GetPlayerName());
        Assert.Equal("Alex", Home.newNameLabel.text);
        Assert.Equal(UIHomeDirector.CurViewTag.StoreIAPView, Home.curView);

        UserDataKit.AddNameCardCount(1);
        Home.newNameLabel.text = "Sam";
        Home.ChangeNameOKBtnPress();
        Assert.Equal("Sam", UserDataKit.GetPlayerName());
        // The rename consumes the single card.
        Assert.Equal(0, UserDataKit.GetNameCardCount());
    }

    [Fact]
    public void TheProfileRenameAsksForACardAndOffersToBuyOne()
    {
        // Marks the free rename as used, so this path needs a card from the start.
        UserDataKit.SetFirstChangeNickName(false);
        Load("Home");
        Home.ToProfileView();
        UILabel typed = Store.nameLabel;

        typed.text = "Sam";
        Store.ChangeNameSubmit(typed);
        // With no card, the check panel shows the button that leads to buying instead of the OK
        // button.
        Assert.True(Store.CheckPanel.activeSelf);
        Assert.True(Store.coinsLackOkButton.activeSelf);
        Assert.False(Store.okButton.activeSelf);
        // Buying closes the panel, restores the current name in the label and switches to the
        // store view.
        Store.BuyChanedNameCard();
        Assert.False(Store.CheckPanel.activeSelf);
        Assert.Equal("Player", Store.nameLabel.text);
        Assert.Equal(UIHomeDirector.CurViewTag.StoreIAPView, Home.curView);

        UserDataKit.AddNameCardCount(1);
        Home.ToProfileView();
        typed.text = "Sam";
        Store.ChangeNameSubmit(typed);
        Assert.True(Store.okButton.activeSelf);
        Store.ChangeNameOK();
        Assert.Equal("Sam", UserDataKit.GetPlayerName());
        Assert.Equal(0, UserDataKit.GetNameCardCount());
        Assert.Equal("0", Store.changeNameCardLabel.text);
        Assert.False(Store.CheckPanel.activeSelf);
    }

    [Fact]
    public void TheCoinStoreListsItsItemsSellsThemForCoinsAndShowsTheInventory()
    {
        Load("Home");
        UserDataKit.AddNewCoins(30);
        Store.ToWeaponView();
        StandIn.Step();
        UIWeapon[] offers = Store.m_weaponScrollGridNode.GetComponentsInChildren<UIWeapon>();
        // Offers appear in the table's order, not sorted.
        Assert.Equal(GameDataKit.iapDataList.Select(item => (int)item.Id), offers.Select(offer => offer.info.id));
        UIWeapon potion = offers.First(offer => offer.info.id == 803);
        potion.GetComponent<UIToggle>().value = true;
        potion.ToggleValueChanged(potion.GetComponent<UIToggle>());
        Assert.Contains(GameDataKit.GetItemData(803).Name, Store.m_weaponNameLabel.text);
        Assert.Equal("20", Store.m_weaponPriceLabel.text);

        // A defense potion costs 20 coins; a porkchop pack 100, too many: refunded and the tip shown.
        int potions = CountOf(803);
        Press(12);
        StandIn.Step();
        // 30 − 20 = 10 coins left, and the bought potion is saved to NewInventory.
        Assert.Equal(10, UserDataKit.GetNewCoins());
        Assert.Equal(potions + 1, CountOf(803));
        Assert.Contains("\t803\t", PlayerPrefs.GetString("NewInventory"));
        Assert.Equal("10", Store.mCoinLabel[0].text);
        Press(9);
        StandIn.Run(10);
        // Tag 9 costs 100, more than the 10 left, so the balance is unchanged.
        Assert.Equal(10, UserDataKit.GetNewCoins());
        Assert.Equal("[FF0000]Purchase failed.[-]", Store.purchaseLabel.text);
        Assert.InRange(Store.purchaseInfoLabel.alpha, 0.1f, 0.9f);

        Store.ToInventoryView();
        StandIn.Step();
        UIWeapon[] cells = Store.m_inventoryScrollGridNode.GetComponentsInChildren<UIWeapon>();
        Assert.Equal(33, cells.Length);
        UIWeapon owned = cells.First(cell => cell.inventoryInfo != null && cell.inventoryInfo.id == 803);
        owned.GetComponent<UIToggle>().value = true;
        owned.ToggleValueChanged(owned.GetComponent<UIToggle>());
        Assert.Contains(GameDataKit.GetItemData(803).Name, Store.m_inventoryInfoLabel.text);
        Assert.Equal("0 days", Store.jobLabel.text);
        Assert.Equal(Color.grey, Store.skillIcon.color);
    }

    [Fact]
    public void RealMoneyPurchasesAreDeclinedUnlessPaidThenGrantTheirProduct()
    {
        Load("Home");
        SWPaymentDirector payment = SWPaymentDirector.mInstance;

        Press(1);
        // The black panel covers the screen until the store answers on the next frame.
        Assert.True(payment.blackPanel.activeSelf);
        Assert.Equal("Purchasing...", Store.purchaseLabel.text);
        StandIn.Step();
        Assert.False(payment.blackPanel.activeSelf);
        Assert.Equal("[FF0000]Purchase failed.[-]", Store.purchaseLabel.text);
        Assert.Equal(0, UserDataKit.GetNewCoins());

        for (int tag = 1; tag <= 5; tag++)
        {
            // Each mark covers only one purchase, so it is set again for every tag.
            StandInStore.MarkNextPurchasePaid();
            Press(tag);
            StandIn.Step();
            Assert.False(payment.blackPanel.activeSelf);
            Assert.Equal("[66CD00]Purchase success.[-]", Store.purchaseLabel.text);
        }
        // Tags 1 to 5 together grant 600 coins, one name card and 30 days each of job and skill
        // time.
        Assert.Equal(600, UserDataKit.GetNewCoins());
        Assert.Equal("600", Store.mCoinLabel[0].text);
        Assert.Equal(1, UserDataKit.GetNameCardCount());
        // The lower bound allows for time passing between the grant and the check.
        Assert.InRange(UserDataKit.GetUserJobVipTime().TotalDays, 29.99, 30.0);
        Assert.InRange(UserDataKit.GetUserSkillVipTime().TotalDays, 29.99, 30.0);
    }

    [Fact]
    public void DataUploadedToTheCloudComesBackOnDownloadAndAutoUploadRunsAtStart()
    {
        UserDataKit.AddNewCoins(62);
        UserDataKit.SetPlayerName("Kim");
        Load("Home");
        int potions = CountOf(803), strength = CountOf(802);
        // 62 − 20 = 42 coins at the moment of the upload.
        Press(12);
        Setting.ManualUploadDataBtnPressed();

        // What was bought after the upload is gone from the inventory once the upload comes back.
        Press(11);
        // Clearing local prefs makes the download the only source of the data checked below.
        PlayerPrefs.DeleteAll();
        Assert.Equal(0, UserDataKit.GetNewCoins());
        Setting.DownloadDataBtnPressed();
        Assert.Equal(42, UserDataKit.GetNewCoins());
        Assert.Equal("Kim", UserDataKit.GetPlayerName());
        Assert.Equal(potions + 1, CountOf(803));
        // Tag 11's purchase came after the upload, so its item 802 is not restored.
        Assert.Equal(strength, CountOf(802));

        Setting.AutoUploadDataToggleValueChanged(Toggle(true));
        // 42 + 8 = 50, the value the upload at the next start must store.
        UserDataKit.AddNewCoins(8);
        StandIn.Reset();
        Load("Home");
        Assert.True(Setting.autoUploadToggle.value);
        Assert.Equal(50, P31Prefs.getDictionary("ALL_DATA")["GameCoins"]);
    }

    [Fact]
    public void DeletingTheGameDataClearsItAndReloadsHomeAsOnAFirstRun()
    {
        UserDataKit.SetGDPRToggleStatus(true);
        UserDataKit.AddNewCoins(62);
        Load("Home");
        // A purchase first, so there is saved inventory for the delete to clear.
        Press(12);
        UIHomeDirector before = Home;

        Home.DeleteGameData();
        // Two frames let the Home scene reload.
        StandIn.Run(2);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.NotSame(before, Home);
        Assert.Equal(0, UserDataKit.GetNewCoins());
        Assert.Equal(UIHomeDirector.CurViewTag.ImportantNoticeView, Home.curView);
        // Every inventory cell comes back empty, with id 0.
        Assert.All(InventoryContainer.instance.GetItems(), item => Assert.Equal(0, item.id));

        // The next purchase saves only itself.
        UserDataKit.AddNewCoins(20);
        Press(12);
        // NewInventory now holds a single record for 803; the item bought before the delete is
        // gone.
        Assert.Equal("0\t803\t1\t30\t,", PlayerPrefs.GetString("NewInventory"));
    }

    [Fact]
    public void TheRewardVideoButtonOpensTheAdAndShowsForTheFirstTenPlays()
    {
        // After nine quits the button still shows; the tenth quit below hides it at the next load.
        for (int i = 0; i < 9; i++)
            UserDataKit.Quit();
        Load("Home");
        // Loading Home sets up the ads UI exactly once.
        Assert.Equal(1, AdsController.mInstance.initUICount);
        Assert.True(Home.rewardVideoBtnObjects[0].activeSelf);
        Home.RewardVideobtnPressed();
        Assert.Equal(1, AdsController.mInstance.watchVideoPanelCount);

        UserDataKit.Quit();
        Load("Home");
        Assert.False(Home.rewardVideoBtnObjects[0].activeSelf);
    }

    [Fact]
    public void PlayFadesOutToTheLobby()
    {
        Load("Home");
        Home.PlayBtnPressed();
        // Sixty frames cover the fade and the scene load.
        StandIn.Run(60);
        Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
        Assert.NotNull(UILobbyDirector.mInstance);
        // The fade panel is back at alpha 0 once the lobby has loaded.
        Assert.Equal(0f, SceneFadeInOut.mInstance.GetComponent<UIPanel>().alpha);
    }
}
