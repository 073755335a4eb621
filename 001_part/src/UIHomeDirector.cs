/*
 * Drives the home scene's menu: every public To…View entry point funnels into SwitchView, which
 * maps the current and target CurViewTag to their panel objects, hands both to ToolClass.PanelJump
 * and records the target as curView. Awake hides all panels except the loading one, then starts a
 * coroutine that at once switches to home or to the notice screen, depending on the saved GDPR
 * acceptance. The profile screen shares skinIndex with the skin browsing, unlock and equip
 * handlers, and Update re-checks the unlock and equip buttons each frame from that index. Name
 * changes, reward-video buttons and deletion of saved data all read and write through UserDataKit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Collections;

public class UIHomeDirector : MonoBehaviour {
    /// <summary>
    /// Each tag names the panel that is showing; SwitchView turns each one into its GameObject
    /// field, so a new tag needs a case in both of its switches.
    /// </summary>
    public enum CurViewTag {
        HomeView = 1,
        SettingView = 2,
        StoreView = 3,
        ProfileView = 4,
        StoreIAPView = 5,
        StoreTextrueView = 6,
        StoreWeaponView = 7,
        LoadingView = 8,
        InventoryView = 9,
        ImportantNoticeView = 10,
        GDPRView = 11,
        GameDataView = 12,
    }
    /// <summary>
    /// Starts at LoadingView because Awake leaves only the loading panel active, so the first
    /// SwitchView hides that panel.
    /// </summary>
    public CurViewTag curView = CurViewTag.LoadingView;

    /// <summary>
    /// Set by the first instance to wake; any later instance leaves it unchanged.
    /// </summary>
    public static UIHomeDirector mInstance;
    public GameObject m_HomeView;
    public GameObject m_SettingView;
    public GameObject m_StoreView;
    public GameObject m_ProfileView;
    public GameObject m_StoreIAPView;           //store物品(IAP)存储界面
    public GameObject m_StoreTextrueView;
    public GameObject m_StoreWeaponView;
    public GameObject m_LoadingView;
    public GameObject m_InventoryView;          //装备库存界面
    public GameObject m_ImportantNoticeView;    //ImportantNotice界面
    public GameObject m_GDPRView;               //GDPR界面
    public GameObject m_GameDataView;               //GameData界面

    public GameObject m_UnlockSkin;             //解锁
    public GameObject m_EquipSkin;              //使用

    public UILabel mLoadingLabel;

    public UILabel m_PlayerNameLabel;

    public GameObject m_playerObj;
    public SkinManager m_SkinManager;
    public AudioSource bgAudioSource;

    public UILabel versionLabel;

    public UILabel purchaseInfoLabel;
    public TweenAlpha purchaseInfoTween;

    //广告对象
    public GameObject[] rewardVideoBtnObjects;

    public GameObject changeNamePanel;
    public GameObject changeNameOKBtn;
    public GameObject useNameCardBtn;
    public UILabel changeNameTip;
    public UILabel newNameLabel;

    public GameObject iCloudManagerPrefab;

    /// <summary>
    /// Kept between calls of SwitchView; a tag that no case matches leaves the field holding the
    /// object from the previous call.
    /// </summary>
    GameObject fromPanelObj = null;
    GameObject toPanelObj = null;

    /// <summary>
    /// Position in m_SkinManager.m_SkinTextures of the skin shown in the profile preview;
    /// ToProfileView, PreSkin and NextSkin change it, and the unlock, equip and button-refresh code
    /// read it.
    /// </summary>
    public int skinIndex = 0;

    public GameObject sceneFadeInOutPrefab;

    public UIButton acceptBtn;
    public UILabel acceptLabel;
    public UIToggle acceptToggle;

    // Switch scene
    public void ToLobbyScene() {
        // Loads at once with no fade, unlike PlayBtnPressed, which goes through SceneFadeInOut.
        SceneManager.LoadScene("Lobby");
    }

    #region 按钮功能绑定

    /// <summary>
    /// 切换当前页面为设置页面
    /// </summary>
    public void ToSettingView() {
        SwitchView(curView, CurViewTag.SettingView);
        // Called after the switch, so curView is already SettingView when the settings director
        // fills its panel.
        UISettingDirector.mInstance.InitSettingPanel();
    }

    /// <summary>
    /// 切换当前页面为主页
    /// </summary>
    public void ToHomeView() {
        SwitchView(curView, CurViewTag.HomeView);
    }

    /// <summary>
    /// 切换当前页面为商店页面
    /// </summary>
    public void ToStoreView() {
        SwitchView(curView, CurViewTag.StoreView);
        // The coin label is refreshed each time the store opens so it shows the balance after any
        // spending.
        UIStoreDirector.mInstance.RefreshCoinLabel();
    }

    /// <summary>
    /// 切换当前页面为商店中物品(IAP)的页面
    /// </summary>
    public void ToStoreIAPView() {
        SwitchView(curView, CurViewTag.StoreIAPView);
    }
    /// <summary>
    /// 切换当前页面为商店中Textrue页面
    /// </summary>
    public void ToStoreTextrueView() {
        SwitchView(curView, CurViewTag.StoreTextrueView);
    }
    /// <summary>
    /// 切换当前页面为商店中每物品页面
    /// </summary>
    public void ToStoreWeaponView() {
        SwitchView(curView, CurViewTag.StoreWeaponView);
    }

    public void ToInventoryWeaponView() {
        SwitchView(curView, CurViewTag.InventoryView);
    }

    public void ToImportantNoticeView() {
        SwitchView(curView, CurViewTag.ImportantNoticeView);

        //设置GDPR界面初始化
        acceptToggle.value = UserDataKit.GetGDPRToggleStatus();
        acceptBtn.isEnabled = acceptToggle.value;
    }

    public void ToGDPRView() {
        SwitchView(curView, CurViewTag.GDPRView);
    }

    public void ToGameDataView() {
        SwitchView(curView, CurViewTag.GameDataView);
    }

    /// <summary>
    /// 判断当前页面和切换的页面，可以跳转使用PanelJump方法
    /// </summary>
    /// <param name="fromView">当前页面</param>
    /// <param name="toView">需要切换的页面</param>
    void SwitchView(CurViewTag fromView, CurViewTag toView) {
        // The profile case also hides m_playerObj, and the matching case in the second switch
        // shows it, so the preview character is visible only while the profile panel is the
        // current view.
        switch(fromView) {
            case CurViewTag.HomeView:
                fromPanelObj = m_HomeView;
                break;
            case CurViewTag.SettingView:
                fromPanelObj = m_SettingView;
                break;
            case CurViewTag.StoreView:
                fromPanelObj = m_StoreView;
                break;
            case CurViewTag.ProfileView:
                fromPanelObj = m_ProfileView;
                m_playerObj.SetActive(false);
                break;
            case CurViewTag.StoreIAPView:
                fromPanelObj = m_StoreIAPView;
                break;
            case CurViewTag.StoreTextrueView:
                fromPanelObj = m_StoreTextrueView;
                break;
            case CurViewTag.StoreWeaponView:
                fromPanelObj = m_StoreWeaponView;
                break;
            case CurViewTag.LoadingView:
                fromPanelObj = m_LoadingView;
                break;
            case CurViewTag.InventoryView:
                fromPanelObj = m_InventoryView;
                break;
            case CurViewTag.ImportantNoticeView:
                fromPanelObj = m_ImportantNoticeView;
                break;
            case CurViewTag.GDPRView:
                fromPanelObj = m_GDPRView;
                break;
            case CurViewTag.GameDataView:
                fromPanelObj = m_GameDataView;
                break;
            default:
                break;
        }

        switch(toView) {
            case CurViewTag.HomeView:
                toPanelObj = m_HomeView;
                break;
            case CurViewTag.SettingView:
                toPanelObj = m_SettingView;
                break;
            case CurViewTag.StoreView:
                toPanelObj = m_StoreView;
                break;
            case CurViewTag.ProfileView:
                toPanelObj = m_ProfileView;
                m_playerObj.SetActive(true);
                break;
            case CurViewTag.StoreIAPView:
                toPanelObj = m_StoreIAPView;
                break;
            case CurViewTag.StoreTextrueView:
                toPanelObj = m_StoreTextrueView;
                break;
            case CurViewTag.StoreWeaponView:
                toPanelObj = m_StoreWeaponView;
                break;
            case CurViewTag.LoadingView:
                toPanelObj = m_LoadingView;
                break;
            case CurViewTag.InventoryView:
                toPanelObj = m_InventoryView;
                break;
            case CurViewTag.ImportantNoticeView:
                toPanelObj = m_ImportantNoticeView;
                break;
            case CurViewTag.GDPRView:
                toPanelObj = m_GDPRView;
                break;
            case CurViewTag.GameDataView:
                toPanelObj = m_GameDataView;
                break;
            default:
                break;
        }

        // The jump is made only after both panels are resolved, and curView is updated last.
        ToolClass.PanelJump(fromPanelObj, toPanelObj);

        curView = toView;
    }

    public void ToProfileView() {
        SwitchView(curView, CurViewTag.ProfileView);

        string t1 = string.Empty;
        t1 = UserDataKit.GetSkinName();
        // IndexOf looks up the texture that GetSkinTexture returns for the saved name and gives -1
        // when that texture is not in the list.
        skinIndex = m_SkinManager.m_SkinTextures.IndexOf(m_SkinManager.GetSkinTexture(t1));

        // Shows the saved skin on the local player preview, with its rotation reset to identity.
        PlayersManager.localPlayer.skinName = t1;
        UIStoreDirector.mInstance.RefreshProfileView();

        PlayersManager.localPlayer.rotation = Quaternion.identity;
    }

    public void PreSkin() {
        PlayersManager.localPlayer.rotation = Quaternion.identity;

        // Wraps backwards: with 20 textures, index 0 becomes -1 and is reset to 19, the last one.
        skinIndex--;
        if(skinIndex < 0) {
            skinIndex = m_SkinManager.m_SkinTextures.Count - 1;
        }

        PlayersManager.localPlayer.skinName = m_SkinManager.m_SkinTextures[skinIndex].name;
    }

    public void NextSkin() {
        PlayersManager.localPlayer.rotation = Quaternion.identity;

        // Wraps forwards: with 20 textures, index 19 becomes 20, which is above 19, so it returns
        // to 0.
        skinIndex++;
        if(skinIndex > m_SkinManager.m_SkinTextures.Count - 1) {
            skinIndex = 0;
        }

        PlayersManager.localPlayer.skinName = m_SkinManager.m_SkinTextures[skinIndex].name;
    }

    public void UnlockSkin() {
        // The 50 coins are taken first and the balance is checked afterwards; if it went below
        // zero they are added back.
        UserDataKit.SubNewCoins(50);
        if(UserDataKit.GetNewCoins() >= 0) {
            // skinIndex counts through m_SkinTextures but indexes AllSkinNameList here, so both
            // lists must hold the skins in the same order and number.
            string t1 = UserDataKit.AllSkinNameList[skinIndex];
            if(!UserDataKit.GetSkinUnlocked(t1)) {
                UserDataKit.SetSkinUnlock(true, t1);
            }
        }
        else {
            purchaseInfoLabel.gameObject.SetActive(true);
            purchaseInfoTween.ResetToBeginning();
            purchaseInfoTween.PlayForward();
            UserDataKit.AddNewCoins(50);
        }
    }

    public void EquipSkin() {
        // Saves the texture's name as the equipped skin; PreSkin, NextSkin or ToProfileView has
        // already put this name on the preview.
        UserDataKit.SetSkinName(m_SkinManager.m_SkinTextures[skinIndex].name);
    }

    public void RefreshSkinButton() {
        // Runs every frame from Update; the unlock button shows only while the current skin is
        // locked.
        string t1 = UserDataKit.AllSkinNameList[skinIndex];

        if(UserDataKit.GetSkinUnlocked(t1)) {
            m_UnlockSkin.SetActive(false);
        }
        else {
            m_UnlockSkin.SetActive(true);
        }

        // Equip shows only for an unlocked skin that is not already saved as equipped; the list
        // name is first converted to the saved form, so for "Skin_3" it becomes "skin003", and the
        // button hides when "skin003" is saved.
        if(UserDataKit.GetSkinName() != GetPlayerPrefSkinName(t1) && UserDataKit.GetSkinUnlocked(t1)) {
            m_EquipSkin.SetActive(true);
        }
        else {
            m_EquipSkin.SetActive(false);
        }
    }

    /// <summary>
    /// Maps "Skin_1" through "Skin_20" to a zero-padded three-digit form; any other input, null
    /// included, falls back to "skin001".
    /// </summary>
    public string GetPlayerPrefSkinName(string skinName) {
        if(skinName == "Skin_1") return "skin001";
        if(skinName == "Skin_2") return "skin002";
        if(skinName == "Skin_3") return "skin003";
        if(skinName == "Skin_4") return "skin004";
        if(skinName == "Skin_5") return "skin005";
        if(skinName == "Skin_6") return "skin006";
        if(skinName == "Skin_7") return "skin007";
        if(skinName == "Skin_8") return "skin008";
        if(skinName == "Skin_9") return "skin009";
        if(skinName == "Skin_10") return "skin010";
        if(skinName == "Skin_11") return "skin011";
        if(skinName == "Skin_12") return "skin012";
        if(skinName == "Skin_13") return "skin013";
        if(skinName == "Skin_14") return "skin014";
        if(skinName == "Skin_15") return "skin015";
        if(skinName == "Skin_16") return "skin016";
        if(skinName == "Skin_17") return "skin017";
        if(skinName == "Skin_18") return "skin018";
        if(skinName == "Skin_19") return "skin019";
        if(skinName == "Skin_20") return "skin020";
        return "skin001";
    }

    public void SetPlayerName() {
        // Saves the label's current text as the player name as it stands.
        UserDataKit.SetPlayerName(m_PlayerNameLabel.text);
    }
    #endregion



    void Awake() {
        if(mInstance == null) {
            mInstance = this;
        }

        // Every panel is hidden and only the loading panel is shown, which matches the starting
        // curView so SwitchView hides the right panel on the first switch.
        m_HomeView.SetActive(false);
        m_SettingView.SetActive(false);
        m_StoreView.SetActive(false);
        m_StoreIAPView.SetActive(false);
        m_StoreTextrueView.SetActive(false);
        m_StoreWeaponView.SetActive(false);
        m_ProfileView.SetActive(false);
        m_InventoryView.SetActive(false);
        m_ImportantNoticeView.SetActive(false);
        m_GDPRView.SetActive(false);
        m_GameDataView.SetActive(false);

        m_LoadingView.SetActive(true);

        // StartCoroutine runs the coroutine up to its first yield right away, so the switch away
        // from the loading panel happens here, before the rest of Awake runs.
        LoadHomeMap();

        m_SkinManager = GetComponent<SkinManager>();

        // Creates the fade controller from the prefab when none exists; Init is then called
        // through the static instance, so the spawned object has to set SceneFadeInOut.mInstance
        // when it wakes.
        if(SceneFadeInOut.mInstance == null) {
            GameObject newObj = GameObject.Instantiate(sceneFadeInOutPrefab);
        }
        SceneFadeInOut.mInstance.Init();

        versionLabel.text = "V " + UserDataKit.GameVersion;

        GameDataKit.InitData();

        // On first launch the flag is cleared and the first play time recorded, so this runs once
        // for each set of saved data.
        if(UserDataKit.GetUserIsFirstPlay()) {
            UserDataKit.SetUserIsFirstPlay(false);
            UserDataKit.SetFirstPlayTime();
        }

        if(UserDataKit.GetIsFirstPlayCurVersion()) {
            UserDataKit.SetIsFirstPlayCurVersion(false);
        }

        UserDataKit.InitVip();      //初始化VIP设置
        UserDataKit.GetUserIsJobVIP();
        UserDataKit.GetUserIsSkillVIP();

        // Seeds the rename field with the saved name.
        newNameLabel.text = UserDataKit.GetPlayerName();
    }

    void OnDestroy() {
        if(mInstance != null) {
            mInstance = null;
        }
    }

    void Start() {
        // Turns off all Unity logging for the rest of the session.
        Debug.unityLogger.logEnabled = false;

        //启动初始化音效
        if(!UserDataKit.GetSound()) {     //没开启声音设置
            // When sound is off, both the listener and the settings audio source are silenced.
            UISettingDirector.mInstance.audioListener.enabled = false;
            UISettingDirector.mInstance.audiosource.mute = true;
        }

        AdsController.mInstance.InitUI();
        RefreshRewardVideoBtns();
    }

    void Update() {
        // Re-checks the unlock and equip buttons every frame, so they follow skinIndex and the
        // saved unlocks without any explicit refresh call.
        RefreshSkinButton();
    }

    public void PlayBtnPressed() {
        SceneFadeInOut.mInstance.ToScene("Lobby");
    }

    void OnApplicationQuit() {
        UserDataKit.Quit();
    }

    public void RewardVideobtnPressed() {
        AdsController.mInstance.OpenWatchVideoPanel();
    }

    public void RefreshRewardVideoBtns() {
        for(int i = 0; i < rewardVideoBtnObjects.Length; i++) {
            // Every button gets the same state: shown while the home play count is below 10, so a
            // count of 9 shows them and a count of 10 hides them.
            if(UserDataKit.GetPlayCountHome() < 10) {
                rewardVideoBtnObjects[i].SetActive(true);
            }
            else {
                rewardVideoBtnObjects[i].SetActive(false);
            }
        }
    }

    public void OpenChangeNamePanel() {
        m_playerObj.SetActive(false);
        changeNamePanel.SetActive(true);

        // The free-first-change flag picks which button is offered, either the free OK button or
        // the name-card button, with a tip to match.
        if(UserDataKit.GetFirstChangeNickName()) {
            changeNameOKBtn.SetActive(true);
            useNameCardBtn.SetActive(false);

            changeNameTip.text = "You have only one chance to modify the name for free.";
        }
        else {
            changeNameOKBtn.SetActive(false);
            useNameCardBtn.SetActive(true);

            changeNameTip.text = "It will cost one \"Name Change Card\" to modify the name.";
        }
    }

    public void CloseChangeNamePanel() {
        // Discards any typed name by restoring the saved one before closing.
        newNameLabel.text = UserDataKit.GetPlayerName();

        m_playerObj.SetActive(true);
        changeNamePanel.SetActive(false);
    }

    public void ChangeNameOKBtnPress() {
        m_playerObj.SetActive(true);
        changeNamePanel.SetActive(false);

        // The first change uses up the free flag; each later change spends one card, so 3 cards
        // leave 2. With no cards left, the typed name is reverted and the IAP store view opens
        // instead.
        if(UserDataKit.GetFirstChangeNickName()) {
            UserDataKit.SetFirstChangeNickName(false);
            UserDataKit.SetPlayerName(newNameLabel.text);
            UIStoreDirector.mInstance.RefreshProfileView();
        }
        else {
            int nameCardCount = UserDataKit.GetNameCardCount();
            if(nameCardCount > 0) {
                UserDataKit.SetNameCardCount(nameCardCount - 1);
                UserDataKit.SetPlayerName(newNameLabel.text);
                UIStoreDirector.mInstance.RefreshProfileView();
            }
            else {
                newNameLabel.text = UserDataKit.GetPlayerName();
                mInstance.ToStoreIAPView();
            }
        }
    }

    #region 加载场景

    public IEnumerator WWLoadHomeMap() {
        // Picks the first visible panel: home if GDPR was accepted before, otherwise the notice
        // screen where it must be accepted.
        if(UserDataKit.GetGDPRToggleStatus()) {
            //接受GDPR
            ToHomeView();
        }
        else {
            //未接受GDPR
            ToImportantNoticeView();
        }

        if(UserDataKit.GetSound()) {
            bgAudioSource.Play();
        }

        // The zero-second wait only ends the coroutine; nothing runs after it.
        yield return new WaitForSeconds(0);
    }

    private void LoadHomeMap() {
        // Started by name, so renaming WWLoadHomeMap breaks this call without a compile error.
        StartCoroutine("WWLoadHomeMap");
    }

    #endregion

    #region GDPR界面

    public void AcceptToggleValueChanged(UIToggle toggleArg) {
        // The accept button follows the toggle, and its label is white when the button is enabled
        // and gray when it is disabled.
        acceptBtn.isEnabled = toggleArg.value;

        if(acceptBtn.isEnabled) {
            acceptLabel.color = Color.white;
        }
        else {
            acceptLabel.color = Color.gray;
        }
    }

    public void AcceptBtnPressed() {
        // The status is checked before it is saved: a player who had already accepted goes back to
        // settings, while a first acceptance goes on to home; acceptance is then stored as true in
        // both cases.
        if(UserDataKit.GetGDPRToggleStatus()) {
            ToSettingView();
        }
        else {
            ToHomeView();
        }

        UserDataKit.SetGDPRToggleStatus(true);
    }

    /// <summary>
    /// Opens the terms page in the system browser.
    /// </summary>
    public void OpenTermsOfUse() {
        Application.OpenURL("http://www.gamestudio.example/en/terms/termsofuse-sg.html");
    }

    public void OpenPrivacyPolicy() {
        Application.OpenURL("http://www.gamestudio.example/en/privacy/index.html");
    }

    public void OpenUnityPrivacy() {
        DataPrivacyUnityDirector.Instance.OpenDataPrivacyUrl();
    }
    #endregion

    #region GameData界面
    public void DeleteGameData() {
        // Removes every PlayerPrefs key and empties the inventory in memory, then reloads the Home
        // scene so Awake rebuilds state from empty saved data.
        PlayerPrefs.DeleteAll();
        InventoryContainer.instance.Initialize();
        SceneManager.LoadScene("Home");
    }
    #endregion
}
