/*
 * Keeps the Photon connection up and wraps joining and listing rooms. Awake sets the app id and a
 * version string. Update polls the connection state every three seconds: in the Lobby scene it
 * reconnects with that version, and in any other scene it hands the drop to the game UI. Photon
 * callbacks mark entry to the lobby and, on the master, post join and leave notices.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon;

public class LogicNetworkKit : Photon.MonoBehaviour {
    public static LogicNetworkKit mInstance;

    /// <summary>
    /// Seconds between connection checks. mOpTimeForCheckConnectionState adds up frame time toward
    /// this value.
    /// </summary>
    private static float OPIntervalForCheckConnectionState = 3;
    private float mOpTimeForCheckConnectionState = 0f;

    public bool mConnectedToLobby = false;

    private string gameVersion = string.Empty;

    List<RoomInfo> mRoominfoList = new List<RoomInfo>();

    /// <summary>
    /// When true, disabling this component disconnects from Photon. Set it to false through
    /// IsNeedDisconnect to keep the connection open across a disable.
    /// </summary>
    private bool isNeedDisconnect = true;

    public bool IsNeedDisconnect
    {
        get
        {
            return isNeedDisconnect;
        }
        set
        {
            isNeedDisconnect = value;
        }
    }

    void OnDisable()
    {
        if (isNeedDisconnect && PhotonNetwork.connected)
        {
            PhotonNetwork.Disconnect();
        }
    }

    public void DisconnectPhotonNetwork()
    {
        if (PhotonNetwork.connected)
        {
            PhotonNetwork.Disconnect();
        }
    }

    public bool isMasterClient
    {
        get
        {
            return PhotonNetwork.isMasterClient;
        }
    }

    #region//Unity
    private void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
        PhotonNetwork.PhotonServerSettings.AppID = "YOUR_PHOTON_APP_ID";
        // This "ios_" plus ServerVersion string is the version that ConnectUsingSettings passes to
        // Photon. Photon keeps clients with different version strings apart.
        gameVersion = "ios_" + UserDataKit.ServerVersion;
    }

    private void OnDestroy()
    {
        if (mInstance != null)
        {
            mInstance = null;
        }
    }

    void Start ()
    {
    }

    
    /// <summary>
    /// 检查网络连接状态
    /// </summary>
    private void Update()
    {
        CheckConnectionState();
    }
    #endregion

    /// <param name="roomName"></param>
    public void JoinRoom(string roomName)
    {
        PhotonNetwork.JoinRoom(roomName );
    }

    public void JoinRandomRoom()
    {
        PhotonNetwork.JoinRandomRoom();
    }

    #region

    void OnJoinedLobby()
    {
        mConnectedToLobby = true;
    }

    public List<RoomInfo> GetRoomList()
    {
        // Reuses one list: each call clears and refills it, so a list returned earlier changes as
        // well.
        mRoominfoList.Clear();

        RoomInfo[] _rooms = PhotonNetwork.GetRoomList();
        foreach (var item in _rooms)
        {
            mRoominfoList.Add(item);
        }

        return mRoominfoList;
    }
    #endregion

    void OnConnectedToPhoton()
    {
    }

    void OnFailedToConnectToPhoton()
    {
    }

    #region //玩家
    /// <summary>
    /// 通知玩家链接 进入房间
    /// </summary>
    /// <param name="player"></param>
    public void OnPhotonPlayerConnected(PhotonPlayer player)
    {
        // Only the master client posts the join notice.
        if (PhotonNetwork.isMasterClient)
        {
            UIMessageManager.mInstance.AddOneChatMessage("System^ " + player.name + " join the room.");
        }
    }
    /// <summary>
    /// 通知玩家 离开房间
    /// </summary>
    /// <param name="player"></param>
    public void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        if (PhotonNetwork.isMasterClient)
        {
            UIMessageManager.mInstance.AddOneChatMessage("System^ " + player.name + " leave the room.");
        }
    }
    #endregion

    /// <summary>
    /// 每3s检查一次，当掉线后phton的连接状态就会自动切换为 DisConnected 状态
    /// </summary>
    private void CheckConnectionState()
    {
        // Adds up frame time and checks once the total reaches 3 seconds, then starts again from
        // zero. A Disconnected state triggers an automatic reconnect only in the scene named
        // Lobby. In any other scene the UI director handles the drop.
        mOpTimeForCheckConnectionState += Time.deltaTime;
        if (mOpTimeForCheckConnectionState >= OPIntervalForCheckConnectionState)
        {
            mOpTimeForCheckConnectionState = 0;
            ConnectionState _state = PhotonNetwork.connectionState;
            if (_state == ConnectionState.Disconnected)
            {
                if (Application.loadedLevelName == "Lobby")
                {
                    //重新链接 服务器
                    PhotonNetwork.ConnectUsingSettings(gameVersion);
                }
                else
                {
                    //状态改变
                    UIGameDirector.mInstance.DisconnectedManager();
                }
            }
        }
    }
}
