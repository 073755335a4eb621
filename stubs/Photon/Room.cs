// Stand-in for Photon PUN Classic 1.x: rooms as the lobby lists them, the room the client is in, room options, lobbies and players.
using ExitGames.Client.Photon;

/// <summary>A room as the lobby lists it: a snapshot with the properties meant for the lobby.</summary>
public class RoomInfo
{
    internal readonly PunRoom data;

    internal RoomInfo(PunRoom data)
    {
        this.data = data;
    }

    public string name { get { return data.Name; } }

    public int playerCount { get { return data.Players.Count; } }

    public int maxPlayers { get { return data.MaxPlayers; } }

    public bool open { get { return data.Open; } }

    public Hashtable customProperties { get { return data.CustomProperties; } }
}

/// <summary>The room the local client is in; reads and writes the server's room.</summary>
public class Room : RoomInfo
{
    internal Room(PunRoom data) : base(data)
    {
    }

    /// <summary>A closed room takes no more players and is not picked by a random join.</summary>
    public new bool open
    {
        get { return data.Open; }
        set { data.Open = value; }
    }
}

public class RoomOptions
{
    public bool isOpen = true;
    public bool isVisible = true;
    /// <summary>0: no limit.</summary>
    public byte maxPlayers;
    public Hashtable customRoomProperties;
    /// <summary>The keys of customRoomProperties that the lobby lists.</summary>
    public string[] customRoomPropertiesForLobby = new string[0];
}

public enum LobbyType
{
    Default
}

/// <summary>The server has the default lobby only.</summary>
public class TypedLobby
{
    public TypedLobby(string name, LobbyType type)
    {
    }
}

/// <summary>A client in a room. ID is its actor number in the room, -1 outside one.</summary>
public class PhotonPlayer
{
    internal PunRoom room;
    internal readonly PhotonStandInPeer peer;

    internal PhotonPlayer(string name, PhotonStandInPeer peer)
    {
        ID = -1;
        this.name = name;
        this.peer = peer;
    }

    public int ID { get; internal set; }

    public string name { get; internal set; }

    public bool isMasterClient { get { return room != null && room.MasterClient == this; } }
}
