// Stand-in for Photon PUN Classic 1.x, not PUN API: further in-process clients (peers) of the stand-in server, which
// the example and tests add. A peer acts at once on the server; the local client hears of it on the next frame
// (OnPhotonPlayerConnected/Disconnected, RPCs, stream data). What is sent to a peer is recorded for reading.
using System;
using System.Collections.Generic;

public static class PhotonStandIn
{
    /// <summary>
    /// A peer connected to the server of that game version and region; by default those of the local client's last
    /// ConnectUsingSettings (the region: PhotonServerSettings.PreferredRegion if the local client never connected).
    /// </summary>
    public static PhotonStandInPeer AddPeer(string name, string gameVersion = null, CloudRegionCode? region = null)
    {
        string version = gameVersion ?? PunCore.GameVersion;
        if (version == null)
        {
            throw new InvalidOperationException("No game version: give one, or connect the local client first.");
        }
        PhotonStandInPeer peer = new PhotonStandInPeer(name, version, region ?? (PunCore.GameVersion != null ? PunCore.Region : PunCore.Settings.PreferredRegion));
        PunCore.Peers.Add(peer);
        return peer;
    }
}

public sealed class PhotonStandInPeer
{
    string name;
    PhotonPlayer player;
    bool connected = true;

    /// <summary>RPCs that ran on this peer (sent with a target that includes it), oldest first.</summary>
    public readonly List<PhotonStandInRpc> ReceivedRpcs = new List<PhotonStandInRpc>();

    /// <summary>Stream data that reached this peer: from the local client each frame for its own observed views, and from other peers.</summary>
    public readonly List<PhotonStandInStream> ReceivedStreams = new List<PhotonStandInStream>();

    internal PhotonStandInPeer(string name, string gameVersion, CloudRegionCode region)
    {
        this.name = name;
        GameVersion = gameVersion;
        Region = region;
        player = new PhotonPlayer(name, this);
    }

    public string GameVersion { get; private set; }

    public CloudRegionCode Region { get; private set; }

    public string Name { get { return name; } }

    /// <summary>The peer's player in its room (ID = actor number); outside a room a player with ID -1.</summary>
    public PhotonPlayer Player { get { return player; } }

    public PhotonPlayer[] PlayerList { get { return player.room != null ? player.room.Players.ToArray() : new PhotonPlayer[] { player }; } }

    /// <summary>Creates the room (a null name gets a generated one) and joins it; false when the name is taken.</summary>
    public bool CreateRoom(string roomName, RoomOptions roomOptions = null)
    {
        ReadyForRoom();
        return PunCore.CreateRoom(GameVersion, Region, roomName ?? Guid.NewGuid().ToString(), roomOptions, player) != null;
    }

    /// <summary>False when the room is missing, closed or full.</summary>
    public bool JoinRoom(string roomName)
    {
        ReadyForRoom();
        PunRoom room = PunCore.FindRoom(GameVersion, Region, roomName);
        if (PunCore.JoinError(room) != 0)
        {
            return false;
        }
        PunCore.Enter(room, player);
        return true;
    }

    public void LeaveRoom()
    {
        if (player.room != null)
        {
            PunCore.Leave(player);
            player = new PhotonPlayer(name, this);
        }
    }

    /// <summary>Sends an RPC for the view with that ID to the targets in the peer's room.</summary>
    public void RPC(int viewID, string methodName, PhotonTargets target, params object[] args)
    {
        InRoom();
        PunCore.RouteRpc(player, viewID, null, methodName, target, args ?? new object[0]);
    }

    /// <summary>Streams values for the view with that ID to the others in the room; its observed components read them in order.</summary>
    public void Stream(int viewID, params object[] values)
    {
        InRoom();
        PunCore.RouteStream(player, viewID, values ?? new object[0]);
    }

    /// <summary>The server went away (stand-in reset).</summary>
    internal void Drop()
    {
        player.room = null;
        player = new PhotonPlayer(name, this);
        connected = false;
    }

    void ReadyForRoom()
    {
        if (!connected)
        {
            throw new InvalidOperationException("The peer " + name + " is disconnected.");
        }
        if (player.room != null)
        {
            throw new InvalidOperationException("The peer " + name + " is in room " + player.room.Name + " already.");
        }
    }

    void InRoom()
    {
        if (player.room == null)
        {
            throw new InvalidOperationException("The peer " + name + " is not in a room.");
        }
    }
}

/// <summary>An RPC that reached a peer.</summary>
public sealed class PhotonStandInRpc
{
    public readonly int viewID;
    public readonly string methodName;
    public readonly object[] args;
    public readonly PhotonPlayer sender;

    internal PhotonStandInRpc(int viewID, string methodName, object[] args, PhotonPlayer sender)
    {
        this.viewID = viewID;
        this.methodName = methodName;
        this.args = args;
        this.sender = sender;
    }
}

/// <summary>Stream data for a view that reached a peer: the values in the order they were sent.</summary>
public sealed class PhotonStandInStream
{
    public readonly int viewID;
    public readonly object[] values;
    public readonly PhotonPlayer sender;

    internal PhotonStandInStream(int viewID, object[] values, PhotonPlayer sender)
    {
        this.viewID = viewID;
        this.values = values;
        this.sender = sender;
    }
}
