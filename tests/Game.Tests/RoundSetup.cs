using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Enters a round of the Game scene as a player does: Play on Home, then in the Lobby Create Room, or join the room a
// peer holds (as a room row does); the Lobby's MapManager.LoadMap loads the world and goes on to the Game scene. Other
// players are peers of the Photon stand-in that send their state to the master as MsgUpdatePlayer does.
public static class RoundSetup
{
    /// <summary>
    /// From Home through the Lobby into the Game scene, until the world has loaded and the Game's Start has run. With
    /// a room name the local client joins that room (map: its "map" property), else it creates one and is the master.
    /// </summary>
    public static void EnterGame(string joinRoom = null)
    {
        StandIn.LoadScene("Home");
        RunUntil(() => Time.timeSinceLevelLoad > 1f, "on Home");
        UIHomeDirector.mInstance.PlayBtnPressed();
        RunUntil(() => UILobbyDirector.mInstance != null && UILobbyDirector.mInstance.newRoomViewBtn.gameObject.activeSelf, "in the lobby");
        if (joinRoom == null)
        {
            UILobbyDirector.mInstance.CreateNewRoom();
        }
        else
        {
            foreach (RoomInfo room in PhotonNetwork.GetRoomList())
                if (room.name == joinRoom)
                    UILobbyDirector.mInstance.joinMapName = (string)room.customProperties["map"];
            PhotonNetwork.JoinRoom(joinRoom);
        }
        RunUntil(() => SceneManager.GetActiveScene().name == "Game", "in the Game scene");
        StandIn.Run(2);
    }

    /// <summary>
    /// Enters the Game scene as master, lets the named peers join as playing players, presses Start and runs the
    /// countdown until the round is Playing (with other players alive it goes on).
    /// </summary>
    public static PhotonStandInPeer[] StartPlaying(params string[] others)
    {
        EnterGame();
        var peers = new PhotonStandInPeer[others.Length];
        for (int i = 0; i < others.Length; i++)
            peers[i] = AddPlayer(others[i], PlayerStatus.Playing);
        StandIn.Run(10);
        UIGameDirector.mInstance.StartBtnPressed();
        RunUntil(() => GameManager.instance.gameState == GameState.Playing, "playing");
        return peers;
    }

    /// <summary>A peer that joins the local client's room and sends its state to the master.</summary>
    public static PhotonStandInPeer AddPlayer(string name, PlayerStatus status)
    {
        PhotonStandInPeer peer = PhotonStandIn.AddPeer(name);
        if (!peer.JoinRoom(PhotonNetwork.room.name))
            throw new InvalidOperationException(name + " could not join " + PhotonNetwork.room.name);
        SendState(peer, new Vector3(10, 4.5f, 10), status);
        return peer;
    }

    /// <summary>The peer's state to the master, as its MsgUpdatePlayer sends it.</summary>
    public static void SendState(PhotonStandInPeer peer, Vector3 position, PlayerStatus status, string skin = "skin001", int helmet = 0)
    {
        peer.RPC(Scenes.MsgUpdatePlayerViewID, "OnMsgUpdatePlayer", PhotonTargets.MasterClient, PlayerState(position, status, peer.Name, skin, helmet));
    }

    /// <summary>
    /// A player's state as PlayerBase.parameter writes it: position, rotation, pitch, shooting, name, skin, item in
    /// hand, drops, pickups, arrows, hits, chat, chest, helmet, chestplate, leggings, boots, dashing, status, sneaking,
    /// health.
    /// </summary>
    public static string PlayerState(Vector3 position, PlayerStatus status, string name, string skin = "skin001", int helmet = 0)
    {
        return string.Join("\t", new object[] { position.x.ToString(CultureInfo.InvariantCulture),
            position.y.ToString(CultureInfo.InvariantCulture), position.z.ToString(CultureInfo.InvariantCulture), 0, 0, 0, 1, 0, 0, name, skin, 0,
            "", "", "", "", "", "", helmet, 0, 0, 0, 0, (int)status, 0, 20, "" });
    }

    /// <summary>A peer that holds a room of that map before the local client comes (it is the master).</summary>
    public static PhotonStandInPeer HostRoom(string name, string roomName, string map)
    {
        PhotonStandInPeer peer = PhotonStandIn.AddPeer(name, UserDataKit.ServerVersion);
        var properties = new ExitGames.Client.Photon.Hashtable();
        properties.Add("map", map);
        peer.CreateRoom(roomName, new RoomOptions { isOpen = true, isVisible = true, maxPlayers = 8, customRoomProperties = properties });
        return peer;
    }

    /// <summary>A field of the local player's state in the last OnMsgUpdatePlayers that reached the peer.</summary>
    public static string Synced(PhotonStandInPeer peer, int field)
    {
        string players = (string)peer.ReceivedRpcs.Last(r => r.methodName == "OnMsgUpdatePlayers").args[0];
        return players.Split('\n')[1].Split('\t')[field];
    }

    /// <summary>Steps frames of deltaTime until the condition holds (at most the given number).</summary>
    public static void RunUntil(Func<bool> condition, string what, int frames = 3000, float deltaTime = 1f / 30f)
    {
        for (int i = 0; i < frames && !condition(); i++)
            StandIn.Step(deltaTime);
        if (!condition())
            throw new TimeoutException("Not " + what + " after " + frames + " frames.");
    }
}
