/*
 * Drives a lobby screen on top of Photon. It connects on wake, keeps reconnecting while
 * disconnected, and switches between six panels through SwitchView, which records the visible
 * panel in curView. While the rooms panel is visible, Update rebuilds the room list every two
 * seconds: it splits the lobby's rooms into pages of twenty and creates, updates or destroys one
 * row object per room name. The create-room panel edits a shared CustomRoomSetting that
 * CreateNewRoom turns into room properties, and a password join checks a hash first. Photon
 * callbacks unlock room creation after the lobby is joined and load the room's map after joining.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏大厅UIManager
/// </summary>
public class UILobbyDirector : MonoBehaviour
{

    /// <summary>
    /// Identifies which panel is visible; SwitchView maps each value to one of the panel fields
    /// below and stores it in curView.
    /// </summary>
    public enum CurViewTag
    {
        RoomsView = 1,
        NewRoomView = 2,
        LoadingView = 3,
        ServersView = 4,
        SearchView = 5,
        PasswordView = 6
    }

    /// <summary>
    /// 自定义房间设置的存储类
    /// </summary>
    [System.Serializable]
    public class CustomRoomSetting
    {
        public string roomName;
        public string mapName;
        public string playerName;
        public int maxPlayer;
        public int roundTime;
        public bool enablePassword;
        public string password;

        /// <summary>
        /// Copies all seven values as given with no range checks, so callers keep maxPlayer and
        /// roundTime within the limits they use.
        /// </summary>
        public CustomRoomSetting(string roomName, string mapName, string playerName, int maxPlayer, int roundTime, bool enablePassword, string password)
        {
            this.roomName = roomName;
            this.mapName = mapName;
            this.playerName = playerName;
            this.maxPlayer = maxPlayer;
            this.roundTime = roundTime;
            this.enablePassword = enablePassword;
            this.password = password;
        }
    }

    #region UI各面板对象
    //Rooms Panel
    public static UILobbyDirector mInstance;
    /// <summary>
    /// Parent transform for room rows; each new row is reparented here, and the grid on this node
    /// is repositioned after rows are removed.
    /// </summary>
    public Transform m_RoomsScrollGridNode;
    public GameObject m_RoomUnitPrefab;
    public GameObject m_RoomsView;
    public GameObject m_NewRoomView;
    public GameObject m_LoadingView;
    public GameObject m_ServersView;
    public GameObject m_SearchView;
    public GameObject m_PasswordView;
    #endregion
    /// <summary>
    /// Panel currently shown; SwitchView always uses it as the panel to leave, so it must match
    /// what is really on screen.
    /// </summary>
    private CurViewTag curView;
    /// <summary>
    /// Scratch fields filled by SwitchView just before the panel jump.
    /// </summary>
    private GameObject fromPanelObj;
    private GameObject toPanelObj;
    /// <summary>
    /// Layout template row; InitRoomPanel reads its children's positions and widths and then
    /// destroys it.
    /// </summary>
    public GameObject roomExamoleObj;
    public UISprite roomUnitBgExample;
    public UILabel roomNameExample;
    public UILabel mapNamExample;
    public UISprite roomStatusExample;
    public UILabel playerCountExample;
    /// <summary>
    /// Holds the positions and widths copied from the template row, passed to every new row through
    /// AdaptationUI.
    /// </summary>
    private RoomInfoPos roomInfoPosExmaple = new RoomInfoPos();
    //自创房间
    public UILabel m_RoomNameLabel;
    public UILabel m_MapNameLabel;
    public UILabel m_PlayerNameLabel;
    public UILabel m_MaxPlayerLabel;
    public UISlider m_MaxPlayerSilder;
    public UILabel m_RoundTimeLabel;
    public UISlider m_RoundTimeSlider;
    public GameObject m_EnablePasswordObj;
    public UIInput m_passwordInput;

    //Search
    public UIInput searchInput;
    /// <summary>
    /// Substring a room name must contain to be shown while isSearchMode is set.
    /// </summary>
    private string searchKey = string.Empty;
    private bool isSearchMode = false;
    //Password
    public UIInput passwordInput;

    //Loading View
    public UILabel mLoadingLabel;

    /// <summary>
    /// Settings edited by the create-room panel; created once in InitNewRoomPanel and read by
    /// CreateNewRoom.
    /// </summary>
    private CustomRoomSetting m_CustomRoomSetting;
    /// <summary>
    /// Room rows keyed by room name, so a name that stays in the list reuses its row across
    /// refreshes.
    /// </summary>
    private Dictionary<string, GameObject> roomObjDic_KName_VObj;
    /// <summary>
    /// Slider ends for max players: a slider value of 0 gives 4 and 1 gives 16.
    /// </summary>
    public readonly int SURPORTED_MIN_PALYER = 4;
    public readonly int SURPORTED_MAX_PALYER = 16;
    /// <summary>
    /// Slider ends for round time in minutes: a slider value of 0 gives 10 and 1 gives 30.
    /// </summary>
    public readonly int MIN_ROUND_TIME = 10;
    public readonly int MAX_ROUND_TIME = 30;
    /// <summary>
    /// These timers accumulate Time.deltaTime and fire when they pass their interval: reconnect
    /// every 3 s while disconnected, room refresh every 2 s on the rooms panel, and label animation
    /// every 1 s while not connected.
    /// </summary>
    private float reconnectTime = 0.0f;
    private float reconnectInterval = 3f;
    private float refreshRoomsTime = 0.0f;
    private float refreshRoomsInterval = 2.0f;
    private float refreshConnectTime = 0.0f;
    private float refreshConnectInterval = 1.0f;
    /// <summary>
    /// Set only after the lobby is joined and cleared on disconnect; ToCreateView requires it.
    /// </summary>
    private bool canCreateRoom = false;
    /// <summary>
    /// Cleared once a room is created or joined.
    /// </summary>
    private bool isNeedDisconnect = true;

    //Region Ping
    public AudioListener audioListener;
    /// <summary>
    /// Signal icons indexed in the order PingAllServers fills them: US, EU, ASIA, JP, AU;
    /// regoinPing uses the same order.
    /// </summary>
    public UISprite[] regionSprite = new UISprite[5];
    private int[] regoinPing = new int[5];
    private int usRegoinPing = 0;
    public UISprite usRegionSprite;
    /// <summary>
    /// Map and max-player choices start at the first array entry and are cycled by the two buttons.
    /// </summary>
    private string curMapName = UserDataKit.mapNameArray[0];
    public int curMaxPlayer = UserDataKit.maxPlayerArray[0];
    public UILabel usConnecting;
    /// <summary>
    /// Room selected for a password join; PasswordJoinBtnPressed reads its name and custom
    /// properties.
    /// </summary>
    public RoomInfo curRoomInfo;
    public GameObject m_PasswordErrorTipObj;
    public UIButton[] ServerBtn;
    /// <summary>
    /// Page index into rPageList, clamped to the valid range by the page buttons and by
    /// RefreshRooms.
    /// </summary>
    private int curPage;
    /// <summary>
    /// Pages of the lobby's room list, rebuilt on every RefreshRooms.
    /// </summary>
    private List<RoomInfo[]> rPageList = new List<RoomInfo[]>();
    public readonly int ROOM_NUM_PER_PAGE = 20;
    public UILabel roomViewTitleLabel;
    public UILabel noRoomResultTipLabel;
    /// <summary>
    /// Map of the room being created or joined; OnJoinedRoom overwrites it from the room
    /// properties.
    /// </summary>
    public string joinMapName = string.Empty;
    public UIButton newRoomViewBtn;
    /// <summary>
    /// Registers the static instance, starts the first connection and hides all panels before Start
    /// runs.
    /// </summary>
    private void Awake()
    {
        mInstance = this;
        roomObjDic_KName_VObj = new Dictionary<string, GameObject>();

        PhotonNetwork.ConnectUsingSettings(UserDataKit.ServerVersion);
        // Panels start hidden with ServersView recorded as current, so the first ToRoomsView in
        // Start jumps from the servers panel.
        curView = CurViewTag.ServersView;
        InitUI();

        if (UserDataKit.GetSound())
        {
            audioListener.enabled = true;
        }
        else
        {
            audioListener.enabled = false;

        }
        // Server buttons stay disabled until PingAllServers has measured every region.
        for (int i = 0; i < ServerBtn.Length; i++)
        {
            ServerBtn[i].enabled = false;
        }

        // The create-room entry stays hidden until OnJoinedLobbyEvent shows it.
        newRoomViewBtn.gameObject.SetActive(false);
    }
    private void OnDestroy()
    {
        mInstance = null;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        // The template layout must be captured before RefreshRooms creates any row, so this runs
        // ahead of ToRoomsView.
        InitRoomPanel();
        ToRoomsView();
    }

    void Update()
    {
        // While the peer is disconnected, the connection is retried once more than 3 s have
        // accumulated; otherwise the room list is refreshed every 2 s, but only while the rooms
        // panel is current.
        if (PhotonNetwork.networkingPeer.PeerState == ExitGames.Client.Photon.PeerStateValue.Disconnected)
        {
            reconnectTime += Time.deltaTime;
            if (reconnectTime > reconnectInterval)
            {
                reconnectTime = 0;
                PhotonNetwork.ConnectUsingSettings(UserDataKit.ServerVersion);
            }
        }
        else
        {
            if (curView == CurViewTag.RoomsView)
            {
                // Time accrues only while connected and on the rooms panel, so leaving the panel
                // pauses the countdown instead of resetting it.
                if (refreshRoomsTime > refreshRoomsInterval)
                {
                    RefreshRooms();
                    refreshRoomsTime = 0.0f;
                }
                else
                {
                    refreshRoomsTime += Time.deltaTime;
                }

            }
        }
        // Once per second the label steps through Connecting, Connecting., Connecting.. and
        // Connecting..., then back to the start; any other text, such as the empty string set
        // after connecting, restarts at Connecting.
        if (!PhotonNetwork.connected)
        {
            refreshConnectTime += Time.deltaTime;
            if (refreshConnectTime > refreshConnectInterval)
            {
                refreshConnectTime = 0.0f;
                if (usConnecting.text == "Connecting")
                {
                    usConnecting.text = "Connecting.";
                }
                else if (usConnecting.text == "Connecting.")
                {
                    usConnecting.text = "Connecting..";
                }
                else if (usConnecting.text == "Connecting..")
                {
                    usConnecting.text = "Connecting...";
                }
                else
                {
                    usConnecting.text = "Connecting";
                }

            }
        }
        else
        {
            // When connected, the label is cleared, and a lowest-level US icon is raised to
            // ping_1.
            usConnecting.text = string.Empty;
            if (usRegionSprite.spriteName == "ping_0")
            {
                usRegionSprite.spriteName = "ping_1";
            }
        }

    }

    /// <summary>
    /// The rooms panel is hidden by setting its alpha to 0 rather than by SetActive; ToRoomsView
    /// restores the alpha to 1.
    /// </summary>
    private void InitUI()
    {
        //隐藏所有界面
        m_RoomsView.GetComponent<UIPanel>().alpha = 0;
        m_NewRoomView.SetActive(false);
        m_LoadingView.SetActive(false);
        m_ServersView.SetActive(false);
        m_SearchView.SetActive(false);
        m_PasswordView.SetActive(false);
        InitNewRoomPanel();
    }
    public void HomeBtnPressed()
    {
        if (PhotonNetwork.connected)
        {
            // Leaves Photon before loading the home scene, then flags the ad controller to show an
            // interstitial.
            PhotonNetwork.Disconnect();
        }
        SceneFadeInOut.mInstance.ToScene("Home");
        AdsController.mInstance.needShowInterstitial = true;

    }
    //Ping United State Servers
    public void RefreshServersUI()
    {


        // Started by name; this runs on every ToRoomsView and ToServersView, as well as on
        // connecting.
        StartCoroutine("PingUSServers");

    }
    public void ServerBtnPressed(GameObject serverBtnObj)
    {
        // The loading panel is shown first, so OnJoinedLobbyEvent can move on to the rooms panel
        // once the lobby is reached.
        ToLoadingView();
        CloudRegionCode cloudRegionCode = CloudRegionCode.none;
        // The region is chosen from the button object's name; an unmatched name keeps
        // CloudRegionCode.none and passes it on unchanged.
        switch (serverBtnObj.name)
        {
            case "Image Button(US)":
                cloudRegionCode = CloudRegionCode.us;
                break;
            case "Image Button(EU)":
                cloudRegionCode = CloudRegionCode.eu;
                break;
            case "Image Button(ASIA)":
                cloudRegionCode = CloudRegionCode.asia;
                break;
            case "Image Button(JP)":
                cloudRegionCode = CloudRegionCode.jp;
                break;
            case "Image Button(AU)":
                cloudRegionCode = CloudRegionCode.au;
                break;
            default:

                break;

        }

        SetCurrentRegion(cloudRegionCode);

    }
    //初始化NewRoom面板
    private void InitNewRoomPanel()
    {
        // Defaults are built only once: a random name from Room 1 to Room 999, the first map, the
        // saved player name, 16 players and (10 + 30) / 2 = 20 minutes. The sliders are set to
        // match, with 1 giving 16 players and 0.5 giving 20 minutes.
        if (m_CustomRoomSetting == null)
        {
            m_CustomRoomSetting = new CustomRoomSetting("Room " + Random.Range(1, 1000), UserDataKit.mapNameArray[0], UserDataKit.GetPlayerName(), SURPORTED_MAX_PALYER, (MIN_ROUND_TIME + MAX_ROUND_TIME) / 2, false, string.Empty);
            m_RoomNameLabel.text = m_CustomRoomSetting.roomName;
            m_MapNameLabel.text = ">>> " + m_CustomRoomSetting.mapName + " >>>";
            m_PlayerNameLabel.text = m_CustomRoomSetting.playerName;
            m_MaxPlayerLabel.text = "Max Player :  " + m_CustomRoomSetting.maxPlayer.ToString() + string.Empty;
            m_MaxPlayerSilder.value = 1;
            m_RoundTimeSlider.value = 0.5f;

        }

        // The game start and max counts are reset to the first array entries on each call,
        // matching curMaxPlayer's initial value.
        ManagerDataKit.SetGameStartNum(UserDataKit.canPlayPlayerArray[0]);
        ManagerDataKit.SetGameMaxPlayerNum(UserDataKit.maxPlayerArray[0]);

    }
    //房间名输入框输入完成回调
    public void RoomNameInputSubmit(UIInput arg)
    {
        m_CustomRoomSetting.roomName = arg.value;

    }
    //玩家名输入回调
    public void PlayNameInputSubmit(UIInput arg)
    {
        m_CustomRoomSetting.playerName = arg.value;

    }
    //地图选择按钮回调
    public void MapNameBtnPressed()
    {
        // Advances curMapName to the next map, wrapping from the last back to the first; a name
        // not in the array leaves it unchanged.
        for (int i = 0; i < UserDataKit.mapNameArray.Length; i++)
        {
            if (curMapName == UserDataKit.mapNameArray[i])
            {
                if (i < UserDataKit.mapNameArray.Length - 1)
                {
                    curMapName = UserDataKit.mapNameArray[i + 1];

                }
                else
                {
                    curMapName = UserDataKit.mapNameArray[0];
                }
                break;
            }
        }
        m_CustomRoomSetting.mapName = curMapName;
        m_MapNameLabel.text = ">>> " + m_CustomRoomSetting.mapName + " <<<";

    }
    //switch Max Player
    public void MaxPlayerBtnPressed()
    {
        // Steps to the next max-player entry and sets the start count from canPlayPlayerArray at
        // the same index, so that array must be at least as long as maxPlayerArray. With entries
        // a, b, c and c selected, the loop wraps to a and index 0.
        for (int i = 0; i < UserDataKit.maxPlayerArray.Length; i++)
        {
            if (curMaxPlayer == UserDataKit.maxPlayerArray[i])
            {
                if (i < UserDataKit.maxPlayerArray.Length - 1)
                {
                    curMaxPlayer = UserDataKit.maxPlayerArray[i + 1];
                    ManagerDataKit.SetGameStartNum(UserDataKit.canPlayPlayerArray[i + 1]);
                }
                else
                {
                    curMaxPlayer = UserDataKit.maxPlayerArray[0];
                    ManagerDataKit.SetGameStartNum(UserDataKit.canPlayPlayerArray[0]);

                }
                break;
            }

        }

        ManagerDataKit.SetGameMaxPlayerNum(curMaxPlayer);
        m_CustomRoomSetting.maxPlayer = curMaxPlayer;
        m_MaxPlayerLabel.text = "Max Player :  " + m_CustomRoomSetting.maxPlayer.ToString() + string.Empty;

    }
    //最大人数滑动条值变化回调
    public void MaxPlayerSliderValueChanged()
    {
        // Maps slider 0..1 onto 4..16 and truncates; for example, 0.5 gives 0.5 * 12 + 4 = 10
        // players.
        m_CustomRoomSetting.maxPlayer = (int)(m_MaxPlayerSilder.value * (SURPORTED_MAX_PALYER - SURPORTED_MIN_PALYER) + SURPORTED_MIN_PALYER);
        m_MaxPlayerLabel.text = ">>> " + m_CustomRoomSetting.maxPlayer.ToString() + " players <<<";
    }
    //回合时间调整滑动条值变化回调
    public void RoundTimeSliderValueChanged()
    {
        // Maps slider 0..1 onto 10..30 minutes; for example, 0.25 gives 0.25 * 20 + 10 = 15.
        m_CustomRoomSetting.roundTime = (int)(m_RoundTimeSlider.value * (MAX_ROUND_TIME - MIN_ROUND_TIME) + MIN_ROUND_TIME);
        m_RoundTimeLabel.text = ">>> " + m_CustomRoomSetting.roundTime + " mins <<<";
    }
    //密码开关切换回调
    public void PasswordToggleValueChanged(UIToggle arg)
    {
        // Turning the toggle on picks up whatever is already typed in the password field; turning
        // it off clears the stored password.
        m_EnablePasswordObj.SetActive(arg.value);
        m_CustomRoomSetting.enablePassword = arg.value;
        if (!arg.value)
        {
            m_CustomRoomSetting.password = string.Empty;
        }
        else
        {
            m_CustomRoomSetting.password = m_passwordInput.value;
        }

    }
    //输入密码回调
    public void PasswordInputSubmit(UIInput arg)
    {
        m_CustomRoomSetting.password = arg.value;
    }
    //快速加入随机房间
    public void RandomBtnPressed()
    {
        // The join result arrives through OnJoinedRoom.
        PhotonNetwork.JoinRandomRoom();
    }
    public void SearchBtnPressed()
    {
        ToSearchView();
    }
    public void SearchBackPressed()
    {
        // Clears the key and leaves search mode before returning, so the full list is shown again.
        searchInput.value = string.Empty;
        searchKey = searchInput.value;
        isSearchMode = false;
        ToRoomsView();
    }

    public void SearchOkBtnPressed()
    {
        searchKey = searchInput.value;
        // An empty key turns search mode off instead of matching every room.
        if (searchKey == string.Empty)
        {
            isSearchMode = false;

        }
        else
        {
            isSearchMode = true;
        }
        ToRoomsView();
    }
    public void PrePageBtnPressed()
    {
        curPage--;
        if (curPage < 0)
        {
            curPage = 0;
        }

        RefreshRooms();
    }

    public void NextPageBtnPressed()
    {
        // The index is clamped after each step; with no pages this sets it to -1, and RefreshRooms
        // raises it back to 0 once pages exist.
        curPage++;
        if (curPage > rPageList.Count - 1)
        {
            curPage = rPageList.Count - 1;
        }

        RefreshRooms();
    }
    public void PasswordJoinBtnPressed()
    {
        // Hashes the typed password with the room name and compares the result with the room's
        // password property, the same way CreateNewRoom stored it.
        if (ToolClass.HashPassword(curRoomInfo.name, this.passwordInput.value) == (string)curRoomInfo.customProperties["password"])
        {
            if (mInstance != null)
            {
                mInstance.ToLoadingView();
                mLoadingLabel.text = string.Format("Loading...0%");
            }
            // The joining player's name is the saved name passed through the word filter; the map
            // is remembered before JoinRoom.
            PhotonNetwork.playerName = WordFilter.Filter(UserDataKit.GetPlayerName());
            mInstance.joinMapName = (string)curRoomInfo.customProperties["map"];
            PhotonNetwork.JoinRoom(curRoomInfo.name);
        }
        else
        {
            // A wrong password leaves the panel open and shows the error tip, which
            // PasswordJoinBackPressed hides again.
            m_PasswordErrorTipObj.SetActive(true);
        }
    }

    public void PasswordJoinBackPressed()
    {
        this.passwordInput.value = string.Empty;
        m_PasswordErrorTipObj.SetActive(false);
        ToRoomsView();
    }
    //Count ping all servers
    public IEnumerator PingAllServers()
    {
        // One ping manager is shared by five socket pings started at the same time; the loop below
        // polls its Done flag every 0.1 s before reading the results.
        var pingManager = new PhotonPingManager();

        var rUS = new Region();
        rUS.Code = CloudRegionCode.us;
        rUS.HostAndPort = "app-us.exitgamescloud.com";
        StartCoroutine((pingManager.PingSocket(rUS)));

        var rEU = new Region();
        rEU.Code = CloudRegionCode.eu;
        rEU.HostAndPort = "app-eu.exitgamescloud.com";
        StartCoroutine((pingManager.PingSocket(rEU)));

        var rASIA = new Region();
        rASIA.Code = CloudRegionCode.asia;
        rASIA.HostAndPort = "app-asia.exitgamescloud.com";
        StartCoroutine((pingManager.PingSocket(rASIA)));

        var rJP = new Region();
        rJP.Code = CloudRegionCode.jp;
        rJP.HostAndPort = "app-jp.exitgamescloud.com";
        StartCoroutine((pingManager.PingSocket(rJP)));

        var rAU = new Region();
        rAU.Code = CloudRegionCode.au;
        rAU.HostAndPort = "app-au.exitgamescloud.com";
        StartCoroutine((pingManager.PingSocket(rAU)));

        while (pingManager.Done == false)
        {
            yield return new WaitForSeconds(0.1f);

        }
        // Buttons are enabled before the icons are set, once all measurements are in.
        for (int i = 0; i < ServerBtn.Length; i++)
        {
            ServerBtn[i].enabled = true;
        }
        regoinPing[0] = rUS.Ping;
        regoinPing[1] = rEU.Ping;
        regoinPing[2] = rASIA.Ping;
        regoinPing[3] = rJP.Ping;
        regoinPing[4] = rAU.Ping;
        // Milliseconds map to icons: below 100 gives ping_5, below 200 ping_4, below 300 ping_3,
        // below 400 ping_2, below 600 ping_1, and anything else ping_0. For example, 250 gives
        // ping_3.
        for (int i = 0; i < 5; i++)
        {
            if (regoinPing[i] < 100)
            {
                regionSprite[i].spriteName = "ping_5";
            }
            else if (regoinPing[i] < 200)
            {
                regionSprite[i].spriteName = "ping_4";
            }
            else if (regoinPing[i] < 300)
            {
                regionSprite[i].spriteName = "ping_3";
            }
            else if (regoinPing[i] < 400)
            {
                regionSprite[i].spriteName = "ping_2";
            }
            else if (regoinPing[i] < 600)
            {
                regionSprite[i].spriteName = "ping_1";
            }
            else
            {
                regionSprite[i].spriteName = "ping_0";
            }
        }
    }
    /// <summary>
    /// Same measurement as PingAllServers but for the US region only; the result drives
    /// usRegionSprite with the same thresholds.
    /// </summary>
    public IEnumerator PingUSServers()
    {
        var pingManager = new PhotonPingManager();

        var rUS = new Region();
        rUS.Code = CloudRegionCode.us;
        rUS.HostAndPort = "app-us.exitgamescloud.com";
        StartCoroutine((pingManager.PingSocket(rUS)));


        while (pingManager.Done == false)
        {
            yield return new WaitForSeconds(0.1f);

        }
        usRegoinPing = rUS.Ping;
        if (usRegoinPing < 100)
        {
            usRegionSprite.spriteName = "ping_5";
        }
        else if (usRegoinPing < 200)
        {
            usRegionSprite.spriteName = "ping_4";
        }
        else if (usRegoinPing < 300)
        {
            usRegionSprite.spriteName = "ping_3";
        }
        else if (usRegoinPing < 400)
        {
            usRegionSprite.spriteName = "ping_2";
        }
        else if (usRegoinPing < 600)
        {
            usRegionSprite.spriteName = "ping_1";
        }
        else
        {
            usRegionSprite.spriteName = "ping_0";
        }
    }

    /// <summary>
    /// 管理大厅面板切换显示
    /// </summary>
    private void SwitchView(CurViewTag fromView, CurViewTag toView)
    {
        // Every tag value has a case, so both panels are resolved before ToolClass.PanelJump runs;
        // curView is updated only afterwards.
        switch (fromView)
        {
            case CurViewTag.RoomsView:
                fromPanelObj = m_RoomsView;
                break;
            case CurViewTag.NewRoomView:
                fromPanelObj = m_NewRoomView;
                break;
            case CurViewTag.LoadingView:
                fromPanelObj = m_LoadingView;
                break;
            case CurViewTag.ServersView:
                fromPanelObj = m_ServersView;
                break;
            case CurViewTag.SearchView:
                fromPanelObj = m_SearchView;
                break;
            case CurViewTag.PasswordView:
                fromPanelObj = m_PasswordView;
                break;
            default:
                break;
        }
        switch (toView)
        {
            case CurViewTag.RoomsView:
                toPanelObj = m_RoomsView;
                break;
            case CurViewTag.NewRoomView:
                toPanelObj = m_NewRoomView;
                break;
            case CurViewTag.LoadingView:
                toPanelObj = m_LoadingView;
                break;
            case CurViewTag.ServersView:
                toPanelObj = m_ServersView;
                break;
            case CurViewTag.SearchView:
                toPanelObj = m_SearchView;
                break;
            case CurViewTag.PasswordView:
                toPanelObj = m_PasswordView;
                break;
            default:
                break;
        }
        ToolClass.PanelJump(fromPanelObj, toPanelObj);
        curView = toView;
    }

    public void ToCreateView()
    {
        // The create panel opens only while connected and after the lobby was joined.
        if (PhotonNetwork.connected && canCreateRoom)
        {
            SwitchView(curView, CurViewTag.NewRoomView);

        }
    }

    public void ToRoomsView()
    {

        // Undoes the alpha of 0 set in InitUI the first time the panel is shown.
        if (m_RoomsView.GetComponent<UIPanel>().alpha < 1)
        {
            m_RoomsView.GetComponent<UIPanel>().alpha = 1;
        }
        SwitchView(curView, CurViewTag.RoomsView);
        RefreshServersUI();
    }
    public void ToLoadingView()
    {
        SwitchView(curView, CurViewTag.LoadingView);
    }
    public void ToServersView()
    {
        SwitchView(curView, CurViewTag.ServersView);
        // Leaving search mode here means the next rooms view lists all rooms.
        isSearchMode = false;
        RefreshServersUI();
        // Starts both the US ping and the five-region ping; the server buttons become usable when
        // the latter finishes.
        StartCoroutine("PingAllServers");
    }

    public void ToSearchView()
    {
        SwitchView(curView, CurViewTag.SearchView);
        searchInput.value = string.Empty;
    }
    public void ToPasswordView()
    {
        SwitchView(curView, CurViewTag.PasswordView);
        passwordInput.value = string.Empty;
    }

    /// <summary>
    /// 创建房间点击回调
    /// </summary>
    public void CreateNewRoom()
    {
        // Shows the loading panel before creating; on failure, OnPhotonCreateRoomFailed returns to
        // the rooms list.
        ToLoadingView();
        mLoadingLabel.text = string.Format("Loading...[0%]");

        // The room name is filtered first because the same filtered name is used for both the
        // password hash and CreateRoom, and PasswordJoinBtnPressed hashes against that name.
        string roomName = WordFilter.Filter(m_CustomRoomSetting.roomName);

        ExitGames.Client.Photon.Hashtable _customRoomProperties = new ExitGames.Client.Photon.Hashtable();
        _customRoomProperties.Add("map", m_CustomRoomSetting.mapName);
        _customRoomProperties.Add("roundTime", m_CustomRoomSetting.roundTime);
        _customRoomProperties.Add("enablePassword", m_CustomRoomSetting.enablePassword);
        // The hash is stored even when the password is disabled, using the empty password in that
        // case.
        _customRoomProperties.Add("password", ToolClass.HashPassword(roomName, m_CustomRoomSetting.password));

        // Listing these keys for the lobby makes them readable from RoomInfo before joining, which
        // the password check relies on.
        string[] _customRoomPropertiesForLobby = { "map", "roundTime", "enablePassword", "password" };

        PhotonNetwork.playerName = WordFilter.Filter(m_CustomRoomSetting.playerName);

        // Max players is cast to a byte; the slider range of 4..16 fits.
        RoomOptions ro = new RoomOptions
        {
            isOpen = true,
            isVisible = true,
            customRoomProperties = _customRoomProperties,
            customRoomPropertiesForLobby = _customRoomPropertiesForLobby,
            maxPlayers = (byte)m_CustomRoomSetting.maxPlayer
        };
        joinMapName = m_CustomRoomSetting.mapName;
        // The room goes into the default lobby; OnCreatedRoom and OnJoinedRoom follow on success.
        PhotonNetwork.CreateRoom(roomName, ro, new TypedLobby(string.Empty, LobbyType.Default));
    }
    /// <summary>
    /// 获取当前房间的游戏属性设置
    /// </summary>
    public void SetCustomRoomSetting()
    {
        // Reads settings back from the label texts, recomputes the max player count from the
        // slider with the same 4..16 mapping, and saves the player name.
        m_CustomRoomSetting.roomName = m_RoomNameLabel.text;
        m_CustomRoomSetting.mapName = m_MapNameLabel.text;
        m_CustomRoomSetting.playerName = m_PlayerNameLabel.text;
        m_MaxPlayerLabel.text = ((int)(m_MaxPlayerSilder.value * (SURPORTED_MAX_PALYER - 4) + 4)).ToString();
        m_CustomRoomSetting.maxPlayer = int.Parse(m_MaxPlayerLabel.text);
        UserDataKit.SetPlayerName(m_PlayerNameLabel.text);
    }
    //设置当前区域
    public void SetCurrentRegion(CloudRegionCode newRegion)
    {
        // Choosing a new region disconnects and reconnects with the new preference, hiding the
        // create button until the lobby is joined again; choosing the current region goes straight
        // to the lobby handling.
        CloudRegionCode previousReion = PhotonNetwork.PhotonServerSettings.PreferredRegion;
        if (!newRegion.Equals(previousReion))
        {
            PhotonNetwork.PhotonServerSettings.PreferredRegion = newRegion;
            PhotonNetwork.Disconnect();
            newRoomViewBtn.gameObject.SetActive(false);
            PhotonNetwork.ConnectUsingSettings(UserDataKit.ServerVersion);
        }
        else
        {
            OnJoinedLobbyEvent(true);
        }

    }
    /// <summary>
    /// 按比例设置RoomUnit
    /// </summary>
    private void InitRoomPanel()
    {

        // Copies the local positions and widths of the five template widgets, then removes the
        // template so it never appears in the list; with no template, the layout keeps its
        // defaults.
        if (roomExamoleObj != null)
        {
            roomInfoPosExmaple.roomUnitBgPos = roomUnitBgExample.gameObject.transform.localPosition;
            roomInfoPosExmaple.roomNamePos = roomNameExample.gameObject.transform.localPosition;
            roomInfoPosExmaple.mapNamePos = mapNamExample.gameObject.transform.localPosition;
            roomInfoPosExmaple.roomStatusPos = roomStatusExample.gameObject.transform.localPosition;
            roomInfoPosExmaple.playerCountPos = playerCountExample.gameObject.transform.localPosition;
            roomInfoPosExmaple.roomUnitBgWidth = roomUnitBgExample.width;
            roomInfoPosExmaple.roomNameWidth = roomNameExample.width;
            roomInfoPosExmaple.mapNameWidth = mapNamExample.width;
            roomInfoPosExmaple.roomStatusWidth = roomStatusExample.width;
            roomInfoPosExmaple.playerCountWidth = playerCountExample.width;

            Destroy(roomExamoleObj);

        }

    }
    /// <summary>
    /// 刷新房间
    /// </summary>
    public void RefreshRooms()
    {
        // The stamp tags every row touched in this pass; Random.Range with ints excludes the upper
        // bound, so the stamp lies in 1..9999998.
        int curStamp = Random.Range(1, 9999999);

        RoomInfo[] roomInfoArray = PhotonNetwork.GetRoomList();

        if (!isSearchMode)
        {
            roomViewTitleLabel.text = "Rooms";

        }
        else
        {
            roomViewTitleLabel.text = "Search Result";
        }
        rPageList.Clear();
        // The page count is a ceiling division: 45 rooms give 45 / 20 + 1 = 3 pages, holding 20,
        // 20 and 45 % 20 = 5 rooms.
        int curPageNum = roomInfoArray.Length % ROOM_NUM_PER_PAGE == 0 ? roomInfoArray.Length / ROOM_NUM_PER_PAGE : roomInfoArray.Length / ROOM_NUM_PER_PAGE + 1;
        for (int i = 0; i < curPageNum; i++)
        {
            int curPageRoomNum = ROOM_NUM_PER_PAGE;
            if (i == curPageNum - 1 && roomInfoArray.Length % ROOM_NUM_PER_PAGE != 0)
            {
                curPageRoomNum = roomInfoArray.Length % ROOM_NUM_PER_PAGE;
            }
            RoomInfo[] tmpRoomInfoArray = new RoomInfo[curPageRoomNum];
            // The inner loop stops at the end of the source array, so the shorter last page is
            // filled exactly.
            for (int j = 0; j < ROOM_NUM_PER_PAGE; j++)
            {
                if (i * ROOM_NUM_PER_PAGE + j >= roomInfoArray.Length)
                {
                    break;
                }
                tmpRoomInfoArray[j] = roomInfoArray[i * ROOM_NUM_PER_PAGE + j];
            }
            rPageList.Add(tmpRoomInfoArray);
        }
        // Clamps the page in case the room count shrank since the last refresh.
        if (rPageList.Count > 0)
        {
            if (curPage > rPageList.Count - 1)
            {
                curPage = rPageList.Count - 1;
            }
            if (curPage < 0)
            {
                curPage = 0;
            }
            for (int i = 0; i < rPageList[curPage].Length; i++)
            {
                // In search mode, only rooms on the current page whose name contains the key are
                // touched; the others keep an old stamp and are removed by DestroyOldRooms.
                if (isSearchMode)
                {
                    if (!rPageList[curPage][i].name.Contains(searchKey))
                    {
                        continue;
                    }
                }
                // Existing rows are updated in place; a new name gets a row instantiated under the
                // grid, laid out from the template and registered before it is updated.
                if (roomObjDic_KName_VObj.ContainsKey(rPageList[curPage][i].name))
                {
                    roomObjDic_KName_VObj[rPageList[curPage][i].name].GetComponent<UIRoom>().UpdateData(rPageList[curPage][i], curStamp);

                }
                else
                {
                    GameObject roominfoItemObj = Instantiate(m_RoomUnitPrefab);
                    roominfoItemObj.transform.parent = m_RoomsScrollGridNode;
                    roominfoItemObj.name = rPageList[curPage][i].name;
                    roominfoItemObj.transform.localScale = Vector3.one;
                    roominfoItemObj.GetComponent<UIRoom>().AdaptationUI(roomInfoPosExmaple);
                    roomObjDic_KName_VObj.Add(rPageList[curPage][i].name, roominfoItemObj);
                    roomObjDic_KName_VObj[rPageList[curPage][i].name].GetComponent<UIRoom>().UpdateData(rPageList[curPage][i], curStamp);

                }
            }
            DestroyOldRooms(curStamp);
            // When a search leaves no rows, search mode ends and the tip fades in by replaying its
            // alpha tween from the start.
            if (isSearchMode && roomObjDic_KName_VObj.Count == 0)
            {
                isSearchMode = false;
                noRoomResultTipLabel.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
                noRoomResultTipLabel.gameObject.GetComponent<TweenAlpha>().PlayForward();
                noRoomResultTipLabel.text = "No result is found.Please change the keywords and try again.";

            }
        }
        else
        {
            // With no rooms, -1 is passed, a value curStamp never takes, so every row whose stamp
            // differs from -1 is destroyed.
            DestroyOldRooms(-1);
        }

    }

    //销毁过期房间UI
    private void DestroyOldRooms(int stamp)
    {

        // Keys are collected first and removed afterwards, because removing entries while
        // enumerating a dictionary throws.
        if (roomObjDic_KName_VObj != null && roomObjDic_KName_VObj.Count > 0)
        {
            List<string> tmpObjList = new List<string>();
            foreach (KeyValuePair<string, GameObject> kv in roomObjDic_KName_VObj)
            {
                if (kv.Value.GetComponent<UIRoom>().stamp != stamp)
                {
                    tmpObjList.Add(kv.Key);
                }
            }
            foreach (string key in tmpObjList)
            {
                Destroy(roomObjDic_KName_VObj[key]);
                roomObjDic_KName_VObj.Remove(key);
            }
            // After removal the grid is repositioned, and each remaining row is toggled off and on
            // so its OnDisable and OnEnable handlers run again.
            m_RoomsScrollGridNode.GetComponent<UIGrid>().Reposition();
            foreach (KeyValuePair<string, GameObject> kv in roomObjDic_KName_VObj)
            {
                kv.Value.SetActive(false);
                kv.Value.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The Photon callbacks below are invoked by name; on connecting, the US signal icon is
    /// measured again.
    /// </summary>
    private void OnConnectedToPhoton()
    {
        StartCoroutine("PingUSServers");
    }

    //Called when something causes the connection to fail (after it was established), followed by a call to OnDisconnectedFromPhoton().
    private void OnDisconnectedFromPhoton()
    {

        // Blocks the create panel until the lobby is joined again.
        canCreateRoom = false;
    }

    /// <summary>
    /// A failed create or join returns from the loading panel to the rooms list.
    /// </summary>
    private void OnPhotonCreateRoomFailed()
    {
        ToRoomsView();
    }

    private void OnPhotonJoinRoomFailed()
    {
        ToRoomsView();
    }
    private void OnCreatedRoom()
    {
        isNeedDisconnect = false;

    }
    private void OnJoinedRoom()
    {
        isNeedDisconnect = false;
        // The map comes from the joined room's properties; an empty name skips map loading.
        joinMapName = (string)PhotonNetwork.room.customProperties["map"];
        if (joinMapName != string.Empty)
        {
            WorldConfigure.MapName = joinMapName;
            MapManager.mInstance.LoadMap(mLoadingLabel);
        }

    }
    private void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        // The player id is passed to PlayersManager as a string.
        PlayersManager.OnPlayerDisconnected(player.ID.ToString());
    }

    private void OnJoinedLobby()
    {

        OnJoinedLobbyEvent(false);
    }
    private void OnJoinedLobbyEvent(bool isManual)
    {
        // Unlocks room creation; if the loading panel is up after a region choice, moves on to the
        // rooms list.
        newRoomViewBtn.gameObject.SetActive(true);
        canCreateRoom = true;
        if (curView == CurViewTag.LoadingView)
        {
            ToRoomsView();
        }


    }
    private void OnConnectedToMaster()
    {

    }


}
