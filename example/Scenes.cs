// The start's scenes: Unity's part of PreHome, Home, Lobby and Game, as their scene files would place it. Each build
// puts the project's components on the named objects and hierarchy that the code looks up, and sets the fields that
// the stand-in does not fill (the game's own types, the prefabs the code instantiates and looks into, parts that must
// sit together). The other UnityEngine and NGUI fields get blank placeholders from the stand-in.
using UnityEngine;

public static class Scenes
{
    // The editor-assigned view IDs of the Game scene's networked objects (the same on every client).
    public const int LogicRPCViewID = 1;
    public const int LogicPhotonStreamViewID = 2;
    public const int MsgStartGameViewID = 3;
    public const int MsgUpdatePlayerViewID = 4;
    public const int MsgUpdatePlayersViewID = 5;
    public const int BlocksNetworkManagerViewID = 6;

    public static void Register()
    {
        StandIn.RegisterScene("PreHome", BuildPreHome);
        StandIn.RegisterScene("Home", BuildHome);
        StandIn.RegisterScene("Lobby", BuildLobby);
        StandIn.RegisterScene("Game", BuildGame);
    }

    static void BuildPreHome()
    {
        Place<UIPreHomeDirector>("UIPreHomeDirector").sceneFadeInOutPrefab = SceneFadeInOutPrefab();
    }

    static void BuildHome()
    {
        GameObject camera = Node("Main Camera", null, "MainCamera");
        camera.AddComponent<Camera>();
        AudioListener listener = camera.AddComponent<AudioListener>();
        AudioSource music = camera.AddComponent<AudioSource>();
        GameObject audio = Place<AudioManager>("AudioManager").gameObject;
        // The player model's armour materials.
        Place<ItemsManager>("ItemsManager");

        // The profile view's player model: shown while the profile view is open.
        GameObject player = PlayersManager(PlayerModelAppearance.ProfilePerson).transform.Find("Player").gameObject;

        Transform ui = Node("UI Root").transform;
        // First: its Awake reads the item tables that the payment director's first-launch gift needs.
        UIHomeDirector home = Place<UIHomeDirector>("UIHomeDirector", ui);
        home.gameObject.AddComponent<SkinManager>();
        home.sceneFadeInOutPrefab = SceneFadeInOutPrefab();
        home.iCloudManagerPrefab = StandIn.Prefab("iCloudDataManager", p => p.AddComponent<iCloudDataManager>());
        home.m_playerObj = player;
        home.bgAudioSource = music;
        home.purchaseInfoLabel = FadingLabel("purchaseInfoLabel", home.transform);
        home.purchaseInfoTween = home.purchaseInfoLabel.GetComponent<TweenAlpha>();
        home.rewardVideoBtnObjects = new[] { Node("RewardVideoBtn", home.transform) };

        UISettingDirector setting = Place<UISettingDirector>("UISettingDirector", ui);
        setting.audioListener = listener;
        setting.audiosource = music;
        setting.audioManager = audio;

        UIStoreDirector store = Place<UIStoreDirector>("UIStoreDirector", ui);
        store.weaponItemPrefab = StandIn.Prefab("WeaponItem", p => { p.AddComponent<UIToggle>(); p.AddComponent<UIWeapon>(); });
        store.m_inventoryScrollGridNode = Node("Grid", Place<UIScrollView>("InventoryScrollView", store.transform).transform).transform;
        store.purchaseLabel = FadingLabel("purchaseLabel", store.transform);
        store.purchaseInfoLabel = FadingLabel("purchaseInfoLabel", store.transform);
        store.purchaseInfoTween = store.purchaseInfoLabel.GetComponent<TweenAlpha>();
        store.mCoinLabel = new[] { Place<UILabel>("CoinLabel", store.transform) };
        store.m_playerObj = player;

        Place<UIProfileDirector>("UIProfileDirector", ui);

        // Kept across scenes by their own Awake, so each sits on its own root object.
        GameObject payment = Node("SWPaymentDirector");
        payment.AddComponent<AudioSource>();
        payment.AddComponent<SWPaymentDirector>();
        Place<Purchaser>("Purchaser");
        Place<iCloudDataManager>("iCloudDataManager");
    }

    static void BuildLobby()
    {
        GameObject camera = Node("Main Camera", null, "MainCamera");
        camera.AddComponent<Camera>();
        AudioListener listener = camera.AddComponent<AudioListener>();

        Transform ui = Node("UI Root").transform;
        UILobbyDirector lobby = Place<UILobbyDirector>("UILobbyDirector", ui);
        lobby.audioListener = listener;
        lobby.m_RoomsView = Place<UIPanel>("m_RoomsView", lobby.transform).gameObject;
        lobby.m_RoomsScrollGridNode = Place<UIGrid>("Grid", lobby.m_RoomsView.transform).transform;
        lobby.m_RoomUnitPrefab = StandIn.Prefab("RoomUnit", p => p.AddComponent<UIRoom>());
        lobby.noRoomResultTipLabel = FadingLabel("noRoomResultTipLabel", lobby.transform);
        lobby.m_ServersView = Node("m_ServersView", lobby.transform);
        // In the order of regionSprite: US, EU, ASIA, JP, AU; ServerBtnPressed reads the button's name.
        string[] regions = { "US", "EU", "ASIA", "JP", "AU" };
        lobby.ServerBtn = new UIButton[regions.Length];
        for (int i = 0; i < regions.Length; i++)
            lobby.ServerBtn[i] = Place<UIButton>("Image Button(" + regions[i] + ")", lobby.m_ServersView.transform);
        // Hidden until a wrong password is given.
        lobby.m_PasswordErrorTipObj = Node("m_PasswordErrorTipObj", lobby.transform);
        lobby.m_PasswordErrorTipObj.SetActive(false);

        Place<MapManager>("MapManager");
    }

    static void BuildGame()
    {
        // First: the others' Awake and Start use the local player it finds and initialises.
        PlayersManager(PlayerModelAppearance.FirstPerson);
        Place<PlayerInfoManager>("PlayerInfoManager");
        Place<PlayerGenerator>("PlayerGenerator");
        Place<GameManager>("GameManager");
        Place<ItemsManager>("ItemsManager");
        Place<ItemsCubeBuilder>("ItemsCubeBuilder");
        Place<WaterLoad>("WaterLoad");
        GameObject audio = Place<AudioManager>("AudioManager").gameObject;

        Transform ui = Node("UI Root").transform;
        UIGameDirector game = Place<UIGameDirector>("UIGameDirector", ui);
        game.NextEventString = string.Empty;
        // Start reads the example bar's width, then destroys the example's parent.
        game.playerInfoExample = Place<UISprite>("playerInfoExample", Node("PlayerInfoExample", game.transform).transform).gameObject;
        game.playerItemPrefab = StandIn.Prefab("PlayerItem", p => p.AddComponent<UIPlayer>());
        game.m_playerScrollGridNode = Place<UIGrid>("m_playerScrollGridNode", game.transform).transform;
        game.m_ToolView = Place<UIPanel>("m_ToolView", game.transform).gameObject;
        game.m_BagView = Place<UIPanel>("m_BagView", game.transform).gameObject;
        game.m_ChestView = Node("m_ChestView", game.transform);
        game.inventoryNodeObj = Node("inventoryNodeObj", game.m_BagView.transform);
        game.chestItemObj = Cells("ChestItem", 33, game.m_ChestView.transform);
        game.chestBagItemObj = Cells("ChestBagItem", 33, game.m_ChestView.transform);
        game.inventoryItemObj = Cells("InventoryItem", 33, game.inventoryNodeObj.transform);
        game.inventoryBagItemObj = Cells("InventoryBagItem", 33, game.m_BagView.transform);
        game.toolBarItemObj = Cells("ToolBarItem", 6, game.m_ToolView.transform);
        foreach (GameObject cell in game.toolBarItemObj)
            cell.AddComponent<UIToggle>().group = 1;
        // The toolbar starts on its first slot; the code reads the slot from the selected toggle's name.
        game.selectToolToggle = game.toolBarItemObj[0].GetComponent<UIToggle>();
        game.selectToolToggle.value = true;
        // The armour slots: ArmorToggleValueChanged reads the slot from the toggle's name.
        for (int i = 1; i <= 4; i++)
            Place<UIToggle>("x_" + i, game.m_BagView.transform).group = 2;
        game.itemNameLabel = FadingLabel("itemNameLabel", game.transform);
        game.deadBg = Place<UISprite>("deadBg", game.transform);
        game.deadBg.gameObject.AddComponent<TweenAlpha>();
        game.beDamageEffectObj = Place<UISprite>("beDamageEffectObj", game.transform).gameObject;
        game.beDamageEffectObj.AddComponent<TweenAlpha>();

        UIMessageManager messages = Place<UIMessageManager>("UIMessageManager", ui);
        messages.chatMsgText = Place<UILabel>("chatMsgText", messages.transform);
        Place<UISprite>("Sprite", messages.chatMsgText.transform);

        Place<UISettingDirector>("UISettingDirector", ui).audioManager = audio;
        Place<GameSkillManager>("GameSkillManager");

        Networked<LogicRPC>("LogicRPC", LogicRPCViewID);
        LogicPhotonStream stream = Networked<LogicPhotonStream>("LogicPhotonStream", LogicPhotonStreamViewID);
        stream.GetComponent<PhotonView>().ObservedComponents.Add(stream);
        Place<LogicNetworkKit>("LogicNetworkKit");
        Networked<MsgStartGame>("MsgStartGame", MsgStartGameViewID);
        Networked<MsgUpdatePlayer>("MsgUpdatePlayer", MsgUpdatePlayerViewID);
        Networked<MsgUpdatePlayers>("MsgUpdatePlayers", MsgUpdatePlayersViewID);
        Networked<BlocksNetworkManager>("BlocksNetworkManager", BlocksNetworkManagerViewID);

        Place<TapManager>("TapManager");
        game.easyTouchNode = Node("EasyTouch", ui);
        Place<EasyTouchMoveController>("Joystick", game.easyTouchNode.transform);
        game.jumpButton = Place<JumpButton>("JumpButton", game.easyTouchNode.transform).gameObject;
        Place<SneakButton>("SneakButton", game.easyTouchNode.transform);

        Place<RandomMatchmakerTest>("RandomMatchmakerTest");
        Place<FramesPerSecond>("FramesPerSecond");
    }

    // PlayersManager with its "Player" (PlayerLocal and its cameras) and "RemotePlayers".
    static PlayersManager PlayersManager(PlayerModelAppearance appearance)
    {
        PlayersManager players = Place<PlayersManager>("PlayersManager");
        players.playerModelAppearance = appearance;
        players.remotePlayerHeadPrefab = StandIn.Prefab("RemotePlayerHead", p =>
        {
            Place<TextMesh>("NameText", p.transform);
            Place<TextMesh>("HealthText", p.transform);
        }).transform;

        GameObject player = Node("Player", players.transform);
        PlayerLocal local = player.AddComponent<PlayerLocal>();
        bool game = appearance == PlayerModelAppearance.FirstPerson;
        if (game)
            player.AddComponent<CharacterInputController>();
        GameObject eye = Node("Main Camera", player.transform, game ? "MainCamera" : null);
        eye.transform.localPosition = new Vector3(0f, 1.6f, 0f);
        eye.AddComponent<Camera>();
        local.mainCamera = eye.transform;
        local.weaponCamera = Place<Camera>("Weapon Camera", player.transform).transform;
        // ModelBiped tells the local player's model by its parent's name "Player".
        local.weaponAttachedTo = player.transform;

        Node("RemotePlayers", players.transform);
        return players;
    }

    static GameObject SceneFadeInOutPrefab()
    {
        return StandIn.Prefab("SceneFadeInOut", p => { p.AddComponent<UIPanel>(); p.AddComponent<SceneFadeInOut>(); });
    }

    // Bag, chest and toolbar cells, named "<name>_1" on.
    static GameObject[] Cells(string name, int count, Transform parent)
    {
        var cells = new GameObject[count];
        for (int i = 0; i < count; i++)
            cells[i] = Place<UIBagItem>(name + "_" + (i + 1), parent).gameObject;
        return cells;
    }

    // A label that its own TweenAlpha fades.
    static UILabel FadingLabel(string name, Transform parent)
    {
        UILabel label = Place<UILabel>(name, parent);
        label.gameObject.AddComponent<TweenAlpha>();
        return label;
    }

    static T Networked<T>(string name, int viewID) where T : Component
    {
        GameObject go = Node(name);
        go.AddComponent<PhotonView>().viewID = viewID;
        return go.AddComponent<T>();
    }

    static T Place<T>(string name, Transform parent = null) where T : Component
    {
        return Node(name, parent).AddComponent<T>();
    }

    static GameObject Node(string name, Transform parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent, false);
        if (tag != null)
            go.tag = tag;
        return go;
    }
}
