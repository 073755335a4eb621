/*
 * Runs one match on each client. A round goes from waiting through counting and playing to game
 * over, and the gameState and gamePlayingState setters run the side effects of each change. Update
 * advances the play phases from playTime, which the master keeps in LogicPhotonStream, and checks
 * once per second whether a single player is left. Entering Waiting runs NewRound, which resets
 * players, timers and UI and reopens the room. Entering Playing runs StartToPlaying, which moves
 * this client's spawn to its birth point and, on the master, removes half of the chest positions.
 * Both first call LoadMapPosition to fill BirthPositionList from the map prefab.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    /// <summary>
    /// Backing field of gamePlayingState. Writing it directly skips every side effect of the
    /// setter.
    /// </summary>
    public GamePlayingState _gamePlayingState = GamePlayingState.Null;
    public GameState _gameState ;
    //time
    public readonly int[] GamePlayingStatesTime = new int[] { 20, 80, 260, 320};
    //time
    public int TimeCoin = 6;

    //coin time
    public int GetCoinTime = 108000;

    public int startPlayerNum;
    public bool isJobVip;

    public bool isSkillVip;

    //time
    public float GameGetCoinTime;

    public float GameStartTime;

    public int TimeCoinNum;
    //win
    public const int WinCoin = 2;

    private float delayTime = 1f;
    private float lastTime;

    /// <summary>
    /// Number of remaining players at or below which IsGameOver ends the match. With 1, a match
    /// ends when one player is left.
    /// </summary>
    private int gameOverPlayerCount = 1;
    public Vector3 BirthPoint = Vector3.zero;

    /// <summary>
    /// LoadMapPosition fills this list from the map prefab, and GetBirthPosition picks an index
    /// from it.
    /// </summary>
    public List<Vector3> BirthPositionList = new List<Vector3>();

    /// <summary>
    /// Runs before the type is first used. It fills instance and calls Initialize, whose body is
    /// empty.
    /// </summary>
    static GameManager()
    {
        instance = new GameManager();
        instance.Initialize();
    }

    private void Awake()
    {
        // An instance that is already set is kept. This component takes the slot only when it is
        // empty.
        if (instance == null)
        {
            instance = this;
        }

        isSkillVip = UserDataKit.GetUserIsSkillVIP();
        isJobVip = UserDataKit.GetUserIsJobVIP();
        //frame60
        UnityEngine.Application.targetFrameRate = 60;


    }
    // Use this for initialization
    private  void Start () {

        // Goes through the gameState setter, so NewRound runs here unless the stored state already
        // equals Waiting.
        gameState = GameState.Waiting;
        UIConfigureManager.instance.SetFiledOfView(UserDataKit.GetFieldOfView());
        UIConfigureManager.instance.SetSensitivity(UserDataKit.GetSensitivity());
        LoadMapPosition();
        //goodsview
        ArmorContainer.instance.ClearItemsContainer();
        ShortcutContainer.instance.ClearItemsContainer();
        BagContainer.instance.ClearItemsContainer();
    }
  
    void Update()
    {
        // The phase check runs every frame. The game-over check limits itself to once per
        // delayTime.
        CheckGamePlayingState();
        IsGameOver();
    }

    /// <summary>
    /// Advances the play phase at most one step per call, because each branch also requires the
    /// previous phase. The thresholds in GamePlayingStatesTime are compared with playTime, which
    /// counts up about once per second on the master. Null becomes Read at once, then GetKits after
    /// 20, Blizestar after 80, ChestReaet after 260 and DeathMatch after 320. Example: if playTime
    /// reads 90 while the phase is Read, one frame sets GetKits and the next frame sets Blizestar.
    /// </summary>
    public void CheckGamePlayingState()
    {
        Debuger.Log("CheckGamePlayingState gameState  " + gameState.ToString());
        if (gameState == GameState.Playing)
        {
            int time = LogicPhotonStream.mInstance.playTime;

            Debuger.Log("LogicPhotonStream.mInstance.playTime  " + LogicPhotonStream.mInstance.playTime.ToString());
            Debuger.Log("gamePlayingState  " + gamePlayingState.ToString());
            if (gamePlayingState == GamePlayingState.Null)
            {
                gamePlayingState = GamePlayingState.Read;
            }
            else if (time > GamePlayingStatesTime[0] && gamePlayingState == GamePlayingState.Read)
            {
                gamePlayingState = GamePlayingState.GetKits;
            }
            else if (time > GamePlayingStatesTime[1] && gamePlayingState == GamePlayingState.GetKits)
            {
                gamePlayingState = GamePlayingState.Blizestar;
            }
            else if (time > GamePlayingStatesTime[2] && gamePlayingState == GamePlayingState.Blizestar)
            {
                gamePlayingState = GamePlayingState.ChestReaet;
            }
            else if (time > GamePlayingStatesTime[3] && gamePlayingState == GamePlayingState.ChestReaet)
            {
                gamePlayingState = GamePlayingState.DeathMatch;
            }
        }
    }

    /// <summary>
    /// Runs its checks at most once per delayTime second, measured with Time.time. Two separate
    /// tests can broadcast a winner. The first fires on any client once the player list has shrunk
    /// to gameOverPlayerCount, and it names this client as the winner. The second runs only on the
    /// master and counts the players who are not Flying.
    /// </summary>
    private void IsGameOver()
    {
        if (Time.time - lastTime > delayTime)
        {
            lastTime = Time.time;

            if (PlayersManager.allPlayers.Count <= gameOverPlayerCount && gameState == GameState.Playing)
            {
                //BroadcastGameOver "id^name"
                LogicRPC.mInstance.BroadcastGameOver(PhotonNetwork.player.ID.ToString() + "^" + UserDataKit.GetPlayerName());
            }

            //GameOver
            if (gameState == GameState.Playing)
            {
                // count holds the players who are not Flying, and _res holds the last one seen in
                // the "identify^nickName" form that OnBroadcastGameOver splits on '^'. Example:
                // four players with three Flying leave count at 1, so the master names the fourth
                // player as winner.
                int count = 0;
                string _res = string.Empty;
                for (int i = 0; i < PlayersManager.allPlayers.Count; i++)
                {
                    if (PlayersManager.allPlayers[i].playerStatus != PlayerStatus.Flying)
                    {
                        count++;
                        _res = PlayersManager.allPlayers[i].identify + "^" + PlayersManager.allPlayers[i].nickName;
                    }
                }

                if (count <= gameOverPlayerCount && PhotonNetwork.isMasterClient)
                {
                    LogicRPC.mInstance.BroadcastGameOver(_res);
                }
            }

        }
    }

    /// <summary>
    /// Prepares this client for another round. It runs from the gameState setter whenever the state
    /// becomes Waiting. It reloads spawn points and the round's map, saves the inventory, and
    /// refreshes every player. Then it places the local player at the Birth_Point_ prefab of the
    /// current map and resets phase, UI, clocks and room access.
    /// </summary>
    public void NewRound()
    {
        LoadMapPosition();

        BagManager.instance.SaveInventoryData();

        MapManager.mInstance.LoadMapNewRound(UIGameDirector.mInstance.m_loadingLabel);


        foreach (var player in PlayersManager.allPlayers)
        {
            player.RefreshPlayer();
        }

        PlayersManager.localPlayer.ClearGameStatus();

        //load position
        string path;
        string mapName = WorldGenerator.mapName;
        path = "Prefabs/Birth_Point_" + mapName;
        GameObject birthPointObj = (GameObject)Resources.Load(path);

        // Resources.Load returns null when no prefab exists at the path, so each map name needs a
        // matching Birth_Point_ prefab.
        PlayerGenerator.mInstance.SetPlayerSpawnPosition(birthPointObj.transform.position);

        PlayersManager.localPlayer.playerStatus = PlayerStatus.Waiting;

        // Null has no case in the setter, so this line only stores the value.
        // CheckGamePlayingState turns it into Read once playing resumes.
        gamePlayingState = GamePlayingState.Null;
        // UI
        if (UIGameDirector.mInstance != null)
        {
            UIGameDirector.mInstance.NewRoundRefreshUI();
        }

        PlayerInfoManager._instance.RefreshPlayerInfo();

        // Sets playTime, startTime and the second counter back to zero, so the phase thresholds
        // start over.
        LogicPhotonStream.mInstance.Refresh();
        //all people join play
        PhotonNetwork.room.open = true ;

        UIGameDirector.mInstance.OpenWaitPlayerCountBG();

        UIGameDirector.mInstance.RefreshTimer();

    }

    /// <summary>
    /// Runs when the state becomes Playing. LoadMapPosition refreshes BirthPoint for this client
    /// before the spawn is moved there. Only the master picks which chests to remove, and
    /// ChestPosToDestroy sends that one list to all clients.
    /// </summary>
    public void StartToPlaying()
    {
        LoadMapPosition();
        PlayerGenerator.mInstance.SetPlayerSpawnPosition(BirthPoint);

        PlayersManager.localPlayer.playerStatus = PlayerStatus.Playing;

        //remove chest position
        if (PhotonNetwork.isMasterClient)
        {
            List<Vector3i> tempPos = ToolClass.RandomSortList<Vector3i>(RegisterChest.ChestsRandomPositionList);
            List<Vector3i> posList = new List<Vector3i>();
            // Takes the first half of the shuffled positions, rounded down. With 9 positions, 4
            // are removed.
            posList.AddRange(tempPos.GetRange(0, tempPos.Count / 2));
            LogicRPC.mInstance.ChestPosToDestroy(posList);
        }
    }

    public void Initialize()
    {

    }

    /// <summary>
    /// The setter acts only on a real change, so assigning the current phase again repeats no UI
    /// reset and grants no items. Blizestar grants job equipment, ChestReaet refills chests from
    /// chestInfoDic2, and DeathMatch moves the spawn to a random death-match point.
    /// </summary>
    public GamePlayingState gamePlayingState
    {
        get { return _gamePlayingState; }
        set
        {
            if (this._gamePlayingState != value)
            {
                this._gamePlayingState = value;
                switch (value)
                {
                    case GamePlayingState.Read:
                        Debuger.Log("this is state 1");
                        UIGameDirector.mInstance.ToRootView();
                        break;
                    case GamePlayingState.GetKits:
                        Debuger.Log("this is state 2");
                        UIGameDirector.mInstance.ToRootView();
                        break;
                    case GamePlayingState.Blizestar:
                        UIGameDirector.mInstance.ToRootView();
                        Debuger.Log("this is state 3");
                        AddJobEquip();
                        break;
                    case GamePlayingState.ChestReaet:
                        Debuger.Log("this is state 4");
                        RefreshChestData(GameDataKit.chestInfoDic2);
                        break;
                    case GamePlayingState.DeathMatch:
                        GoDeathMatch();
                        UIGameDirector.mInstance.ShowWhiteLight();
                        Debuger.Log("this is state 5");
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Follows the same change-only rule as gamePlayingState. Playing runs StartToPlaying and
    /// Waiting runs NewRound; any other state is only stored.
    /// </summary>
    public GameState gameState
    {
        get { return _gameState; }
        set
        {
            if (this._gameState != value)
            {
                this._gameState = value;
                switch (value)
                {
                    case GameState.Playing:
                        StartToPlaying();
                        break;
                    case GameState.Waiting:
                        NewRound();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The game-start RPC calls this on every client. Setting Counting makes LogicPhotonStream
    /// count startTime up on the master.
    /// </summary>
    public void GameStart(int startPlayerNumArg)
    {
        startPlayerNum = startPlayerNumArg; 

        gameState = GameState.Counting;
        UIGameDirector.mInstance.isStartCountDown = true;
        if (UIGameDirector.mInstance.waitingTipLabelObj.activeSelf)
        {
            UIGameDirector.mInstance.waitingTipLabelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Stamps both timers with Time.time. TimeCoinNum is the stored game time divided by
    /// GetCoinTime using integer division: 250000 gives 2.
    /// </summary>
    public void GameStartAfterCountDown()
    {
        gameState = GameState.Playing; // UI
        UIGameDirector.mInstance.GameStartRefreshUI();
        //time
        GameStartTime = Time.time;
        GameGetCoinTime = Time.time;
        TimeCoinNum = UserDataKit.GetGameTime()/GetCoinTime;
    }

    public void GameOver(string resultStr)
    {
        gameState = GameState.GameOver;
        UIMessageManager.mInstance.AddOneLocalSystemMessage(resultStr);
    }

    /// <summary>
    /// DestroyImmediate removes the object tagged Map within this call rather than at the end of
    /// the frame. When no object carries the tag, nothing happens.
    /// </summary>
    public void DestoryOldMap()
    {
        UnityEngine.GameObject oldMap = GameObject.FindWithTag("Map");
        if (oldMap != null)
            DestroyImmediate(oldMap);
    }

    /// <summary>
    ///  位置
    /// </summary>
    private void LoadMapPosition()
    {
        //加载位置
        string path;
        // Appends the world position of each child of the Prefabs/<mapName> prefab. Nothing here
        // clears BirthPositionList first. GetBirthPosition then picks this client's point from the
        // list.
        string mapName = WorldGenerator.mapName;
        path = "Prefabs/" + mapName;
        GameObject mapObj = (GameObject)Resources.Load(path);

        // 地图中个位置点
        int len = mapObj.transform.childCount;
        for (int i = 0; i < len; i++)
        {
            BirthPositionList.Add(mapObj.transform.GetChild(i).transform.position);
        }

        GetBirthPosition();
    }

    /// <summary>
    /// 设置出生位置
    /// </summary>
    private void GetBirthPosition()
    {
        //位置点，位置
        int index = 0;
        // Copies the room's players and bubble-sorts them by ID in ascending order, so the order
        // depends only on the IDs.
        List<PhotonPlayer> listPlayers = new List<PhotonPlayer>();
        for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
        {
            listPlayers.Add(PhotonNetwork.playerList[i]);
        }

        //排序
        PhotonPlayer playerInfo = null;
        for (int j = 0; j < listPlayers.Count - 1; j++)
        {
            for (int k = 0; k < listPlayers.Count - 1 - j; k++)
            {
                if (listPlayers[k].ID > listPlayers[k + 1].ID)
                {
                    playerInfo = listPlayers[k + 1];
                    listPlayers[k + 1] = listPlayers[k];
                    listPlayers[k] = playerInfo;
                }
            }
        }

        // index becomes this client's rank in the sorted order. It stays 0 if the local ID is not
        // found.
        for (int i = 0; i < listPlayers.Count; i++)
        {
            if (listPlayers[i].ID == PhotonNetwork.player.ID)
            {
                index = i;
            }
        }

        Debuger.Log("BirthPositionList index : " + index);
        Debuger.Log("BirthPositionList Count : " + BirthPositionList.Count);

        // Wraps the rank over the available points. Example: with IDs 2, 5 and 9, the client with
        // ID 9 has index 2, and with 2 points it gets point 0. An empty list makes the modulo
        // throw DivideByZeroException.
        int row = index % BirthPositionList.Count;
        Debuger.Log("BirthPositionList row : " + row);

        BirthPoint = BirthPositionList[row];
    }

    /// <param name="InfoDic"></param>
    public void RefreshChestData(Dictionary<string, int[]> InfoDic)
    {
        // Sizes the chest data to the number of registered chest positions, then fills it from the
        // given table.
        GameDataKit.InitChestData(RegisterChest.ChestsPositionList.Count, InfoDic);
    }

    void OnApplicationQuit()
    {
        UIDataKit.DorpAllItemToInventoryAndSaveIt();
    }

    public void AddJobEquip()
    {
        // A job id of 0 returns here without granting anything.
        int id = PlayerInfoManager._instance.mPlayerInfo.playerJobID;
        if (id == 0)
        {
            return;
        }
        string professionalStr = GameDataKit.GetProfessionalForJobWithID(id);
        // The job string lists entries as id*count separated by '_'. Empty entries, such as the
        // one after a trailing '_', are skipped. Example: "12*3_" grants 3 of item 12 with the
        // durability from that item's table entry.
        string[] equips = professionalStr.Split('_');
        for (int i = 0; i < equips.Length; i++)
        {
            if (!equips[i].Equals(string.Empty))
            {
                string[] equipInfos = equips[i].Split('*');
                int goodsId = int.Parse(equipInfos[0]);
                int goodsCount = int.Parse(equipInfos[1]);
                int durability = GameDataKit.GetItemData((short)goodsId).Durability;
                Debuger.Log("this is dur : " + durability);
                Item item = new Item(goodsId, 0, goodsCount, durability);
                UIDataKit.AddItemToBag(item);
            }
        }
    }


    public void GoDeathMatch()
    {
        string path;
        string mapName = WorldGenerator.mapName;
        // Picks a random child of the DeathMatch_ prefab. The int overload of Random.Range
        // excludes its upper bound, so index runs from 0 to childCount - 1.
        path = "Prefabs/DeathMatch_" + mapName;
        GameObject birthPointObj = (GameObject)Resources.Load(path);
        int row = birthPointObj.transform.childCount;
        int index = UnityEngine.Random.Range(0 ,row);

        PlayerGenerator.mInstance.SetPlayerSpawnPosition(birthPointObj.transform.GetChild(index).transform.position);

    }
}
