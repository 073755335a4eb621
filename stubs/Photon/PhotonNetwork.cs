// Stand-in for Photon PUN Classic 1.x: PhotonNetwork, the client's entry point, with its settings, connection states
// and regions. It talks to the in-process server in PhotonServer.cs; answers arrive at the start of the next frame.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.SceneManagement;

public enum CloudRegionCode
{
    eu,
    us,
    asia,
    jp,
    au,
    none
}

public enum ConnectionState
{
    Disconnected,
    Connecting,
    Connected
}

/// <summary>The PhotonServerSettings asset: rooms live per game version and region.</summary>
public class ServerSettings
{
    public string AppID = string.Empty;
    public CloudRegionCode PreferredRegion = CloudRegionCode.us;
}

public class NetworkingPeer
{
    internal NetworkingPeer()
    {
    }

    public PeerStateValue PeerState { get { return PunCore.State; } }
}

public class SceneManagerHelper
{
    public static string ActiveSceneName { get { return SceneManager.GetActiveScene().name; } }
}

public static class PhotonNetwork
{
    public static ServerSettings PhotonServerSettings { get { return PunCore.Settings; } }

    public static NetworkingPeer networkingPeer { get { return PunCore.Networking; } }

    /// <summary>True once connected to the server, until Disconnect.</summary>
    public static bool connected { get { return PunCore.State == PeerStateValue.Connected; } }

    public static ConnectionState connectionState
    {
        get
        {
            switch (PunCore.State)
            {
                case PeerStateValue.Connecting:
                    return ConnectionState.Connecting;
                case PeerStateValue.Connected:
                    return ConnectionState.Connected;
                default:
                    return ConnectionState.Disconnected;
            }
        }
    }

    /// <summary>The local player; its ID is -1 outside a room.</summary>
    public static PhotonPlayer player { get { return PunCore.LocalPlayer; } }

    public static string playerName
    {
        get { return PunCore.LocalPlayer.name; }
        set { PunCore.LocalPlayer.name = value; }
    }

    /// <summary>The players in the room in order of joining; only the local player outside a room.</summary>
    public static PhotonPlayer[] playerList
    {
        get { return PunCore.CurrentRoom != null ? PunCore.CurrentRoom.Players.ToArray() : new PhotonPlayer[] { PunCore.LocalPlayer }; }
    }

    /// <summary>The room the client is in, else null.</summary>
    public static Room room { get { return PunCore.RoomObject; } }

    public static bool isMasterClient { get { return PunCore.LocalPlayer.isMasterClient; } }

    /// <summary>
    /// Connects to the server of the game version and PhotonServerSettings.PreferredRegion. On the next frame:
    /// OnConnectedToPhoton, OnConnectedToMaster, and the lobby is joined (OnJoinedLobby).
    /// </summary>
    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (PunCore.State != PeerStateValue.Disconnected)
        {
            Debug.LogWarning("ConnectUsingSettings() failed. Can only connect while in state 'Disconnected'. Current state: " + PunCore.State);
            return false;
        }
        PunCore.State = PeerStateValue.Connecting;
        PunCore.GameVersion = gameVersion;
        PunCore.Region = PunCore.Settings.PreferredRegion;
        int session = ++PunCore.Session;
        StandIn.NextFrame(() =>
        {
            if (session != PunCore.Session)
            {
                return;
            }
            PunCore.State = PeerStateValue.Connected;
            PunCore.SendCallback("OnConnectedToPhoton", null);
            PunCore.SendCallback("OnConnectedToMaster", null);
            if (session != PunCore.Session)
            {
                return;
            }
            PunCore.InLobby = true;
            PunCore.SendCallback("OnJoinedLobby", null);
        });
        return true;
    }

    /// <summary>Leaves the room, if any, and the server at once; OnLeftRoom and OnDisconnectedFromPhoton follow on the next frame.</summary>
    public static void Disconnect()
    {
        if (PunCore.State == PeerStateValue.Disconnected)
        {
            return;
        }
        PunCore.Session++;
        bool wasInRoom = PunCore.CurrentRoom != null;
        if (wasInRoom)
        {
            PunCore.Leave(PunCore.LocalPlayer);
            PunCore.LocalPlayer.ID = -1;
            PunCore.CurrentRoom = null;
            PunCore.RoomObject = null;
        }
        PunCore.State = PeerStateValue.Disconnected;
        PunCore.InLobby = false;
        PunCore.OperationPending = false;
        StandIn.NextFrame(() =>
        {
            if (wasInRoom)
            {
                PunCore.SendCallback("OnLeftRoom", null);
            }
            PunCore.SendCallback("OnDisconnectedFromPhoton", null);
        });
    }

    /// <summary>The visible rooms of this game version and region, while in the lobby.</summary>
    public static RoomInfo[] GetRoomList()
    {
        if (!PunCore.InLobby)
        {
            return new RoomInfo[0];
        }
        List<RoomInfo> list = new List<RoomInfo>();
        foreach (PunRoom serverRoom in PunCore.Rooms(PunCore.GameVersion, PunCore.Region))
        {
            if (serverRoom.Visible)
            {
                list.Add(new RoomInfo(serverRoom.LobbySnapshot()));
            }
        }
        return list.ToArray();
    }

    public static bool CreateRoom(string roomName)
    {
        return CreateRoom(roomName, null, null);
    }

    /// <summary>
    /// On the next frame: OnCreatedRoom and OnJoinedRoom, or OnPhotonCreateRoomFailed(object[] { code, message })
    /// when the name is taken. A null name gets a generated one. The server has the default lobby only.
    /// </summary>
    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        return Operation("CreateRoom", () =>
        {
            PunRoom created = PunCore.CreateRoom(PunCore.GameVersion, PunCore.Region, roomName ?? Guid.NewGuid().ToString(), roomOptions, PunCore.LocalPlayer);
            if (created == null)
            {
                PunCore.SendCallback("OnPhotonCreateRoomFailed", new object[] { PunCore.ErrorGameIdAlreadyExists, "A game with the specified id already exists." });
                return;
            }
            Entered(created);
            PunCore.SendCallback("OnCreatedRoom", null);
            PunCore.SendCallback("OnJoinedRoom", null);
        });
    }

    /// <summary>On the next frame: OnJoinedRoom, or OnPhotonJoinRoomFailed(object[] { code, message }) when the room is missing, closed or full.</summary>
    public static bool JoinRoom(string roomName)
    {
        return Operation("JoinRoom", () =>
        {
            PunRoom target = PunCore.FindRoom(PunCore.GameVersion, PunCore.Region, roomName);
            short error = PunCore.JoinError(target);
            if (error != 0)
            {
                string message = error == PunCore.ErrorGameDoesNotExist ? "Game does not exist" : error == PunCore.ErrorGameClosed ? "Game closed" : "Game full";
                PunCore.SendCallback("OnPhotonJoinRoomFailed", new object[] { error, message });
                return;
            }
            PunCore.Enter(target, PunCore.LocalPlayer);
            Entered(target);
            PunCore.SendCallback("OnJoinedRoom", null);
        });
    }

    /// <summary>On the next frame: OnJoinedRoom in the oldest open, visible room with room left, or OnPhotonRandomJoinFailed(object[] { code, message }).</summary>
    public static bool JoinRandomRoom()
    {
        return Operation("JoinRandomRoom", () =>
        {
            PunRoom target = PunCore.RandomRoom(PunCore.GameVersion, PunCore.Region);
            if (target == null)
            {
                PunCore.SendCallback("OnPhotonRandomJoinFailed", new object[] { PunCore.ErrorNoRandomMatchFound, "No match found" });
                return;
            }
            PunCore.Enter(target, PunCore.LocalPlayer);
            Entered(target);
            PunCore.SendCallback("OnJoinedRoom", null);
        });
    }

    public static void LoadLevel(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }

    /// <summary>Sends a room operation; the server's answer runs on the next frame.</summary>
    static bool Operation(string name, Action answer)
    {
        if (PunCore.State != PeerStateValue.Connected || PunCore.CurrentRoom != null || PunCore.OperationPending)
        {
            Debug.LogError(name + " failed. Client is not on Master Server or not yet ready to call operations. Wait for callback: OnJoinedLobby or OnConnectedToMaster.");
            return false;
        }
        PunCore.OperationPending = true;
        int session = PunCore.Session;
        StandIn.NextFrame(() =>
        {
            if (session != PunCore.Session)
            {
                return;
            }
            PunCore.OperationPending = false;
            answer();
        });
        return true;
    }

    static void Entered(PunRoom serverRoom)
    {
        PunCore.InLobby = false;
        PunCore.CurrentRoom = serverRoom;
        PunCore.RoomObject = new Room(serverRoom);
    }
}
