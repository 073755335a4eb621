// Stand-in for Photon PUN Classic 1.x: the in-process server that takes the Photon Cloud's place (rooms per region
// and game version), and the local client's connection, messages and views. Not PUN API; nothing leaves the process.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using ExitGames.Client.Photon;
using UnityEngine;

/// <summary>A room on the in-process server.</summary>
internal sealed class PunRoom
{
    public string Name;
    public bool Open = true;
    public bool Visible = true;
    /// <summary>0: no limit.</summary>
    public int MaxPlayers;
    public Hashtable CustomProperties = new Hashtable();
    public string[] PropertiesForLobby = new string[0];
    /// <summary>In order of joining, so in order of actor number.</summary>
    public List<PhotonPlayer> Players = new List<PhotonPlayer>();
    public int LastActorNumber;
    /// <summary>The server's list that holds the room (its region and game version).</summary>
    public List<PunRoom> Home;

    /// <summary>The earliest player still in the room.</summary>
    public PhotonPlayer MasterClient { get { return Players.Count > 0 ? Players[0] : null; } }

    public bool IsFull { get { return MaxPlayers > 0 && Players.Count >= MaxPlayers; } }

    /// <summary>The room as the lobby lists it now: only the properties meant for the lobby.</summary>
    public PunRoom LobbySnapshot()
    {
        PunRoom copy = new PunRoom { Name = Name, Open = Open, Visible = Visible, MaxPlayers = MaxPlayers, Players = new List<PhotonPlayer>(Players) };
        foreach (string key in PropertiesForLobby)
        {
            if (CustomProperties.ContainsKey(key))
            {
                copy.CustomProperties[key] = CustomProperties[key];
            }
        }
        return copy;
    }
}

internal static class PunCore
{
    public const short ErrorGameIdAlreadyExists = 32766;
    public const short ErrorGameFull = 32765;
    public const short ErrorGameClosed = 32764;
    public const short ErrorNoRandomMatchFound = 32760;
    public const short ErrorGameDoesNotExist = 32758;

    // The server: region -> game version -> rooms in order of creation.
    static readonly Dictionary<CloudRegionCode, Dictionary<string, List<PunRoom>>> regions = new Dictionary<CloudRegionCode, Dictionary<string, List<PunRoom>>>();
    public static readonly List<PhotonStandInPeer> Peers = new List<PhotonStandInPeer>();

    // The local client.
    public static ServerSettings Settings = new ServerSettings();
    public static readonly NetworkingPeer Networking = new NetworkingPeer();
    public static PeerStateValue State = PeerStateValue.Disconnected;
    /// <summary>Game version and region of the last ConnectUsingSettings.</summary>
    public static string GameVersion;
    public static CloudRegionCode Region;
    public static bool InLobby;
    public static bool OperationPending;
    public static PunRoom CurrentRoom;
    public static Room RoomObject;
    public static PhotonPlayer LocalPlayer = new PhotonPlayer(string.Empty, null);
    /// <summary>Counts connects and disconnects, so an answer meant for an older connection is dropped.</summary>
    public static int Session;
    public static readonly Dictionary<int, PhotonView> Views = new Dictionary<int, PhotonView>();

    static PunCore()
    {
        StandIn.FrameEnd += RunViewUpdate;
        StandIn.Resetting += Clear;
    }

    static void Clear()
    {
        foreach (PhotonStandInPeer peer in Peers)
        {
            peer.Drop();
        }
        Peers.Clear();
        regions.Clear();
        Settings = new ServerSettings();
        State = PeerStateValue.Disconnected;
        GameVersion = null;
        Region = CloudRegionCode.none;
        InLobby = false;
        OperationPending = false;
        CurrentRoom = null;
        RoomObject = null;
        LocalPlayer = new PhotonPlayer(string.Empty, null);
        Session++;
        Views.Clear();
    }

    #region the server
    public static List<PunRoom> Rooms(string gameVersion, CloudRegionCode region)
    {
        Dictionary<string, List<PunRoom>> versions;
        if (!regions.TryGetValue(region, out versions))
        {
            versions = new Dictionary<string, List<PunRoom>>();
            regions[region] = versions;
        }
        List<PunRoom> rooms;
        if (!versions.TryGetValue(gameVersion, out rooms))
        {
            rooms = new List<PunRoom>();
            versions[gameVersion] = rooms;
        }
        return rooms;
    }

    /// <summary>The server's answer to a ping: the region's server hands the payload back.</summary>
    public static byte[] Echo(CloudRegionCode region, byte[] payload)
    {
        if (!regions.ContainsKey(region))
        {
            regions[region] = new Dictionary<string, List<PunRoom>>();
        }
        return (byte[])payload.Clone();
    }

    public static PunRoom FindRoom(string gameVersion, CloudRegionCode region, string name)
    {
        return Rooms(gameVersion, region).Find(r => r.Name == name);
    }

    /// <summary>Creates the room and puts the creator in; null when the name is taken.</summary>
    public static PunRoom CreateRoom(string gameVersion, CloudRegionCode region, string name, RoomOptions options, PhotonPlayer creator)
    {
        if (FindRoom(gameVersion, region, name) != null)
        {
            return null;
        }
        PunRoom room = new PunRoom { Name = name, Home = Rooms(gameVersion, region) };
        if (options != null)
        {
            room.Open = options.isOpen;
            room.Visible = options.isVisible;
            room.MaxPlayers = options.maxPlayers;
            if (options.customRoomProperties != null)
            {
                foreach (KeyValuePair<object, object> pair in options.customRoomProperties)
                {
                    room.CustomProperties[pair.Key] = pair.Value;
                }
            }
            if (options.customRoomPropertiesForLobby != null)
            {
                room.PropertiesForLobby = (string[])options.customRoomPropertiesForLobby.Clone();
            }
        }
        room.Home.Add(room);
        Enter(room, creator);
        return room;
    }

    /// <summary>0 when the room can be joined, else the server's error code.</summary>
    public static short JoinError(PunRoom room)
    {
        if (room == null)
        {
            return ErrorGameDoesNotExist;
        }
        if (!room.Open)
        {
            return ErrorGameClosed;
        }
        return room.IsFull ? ErrorGameFull : (short)0;
    }

    /// <summary>The oldest room that is open, visible and not full; null when there is none.</summary>
    public static PunRoom RandomRoom(string gameVersion, CloudRegionCode region)
    {
        return Rooms(gameVersion, region).Find(r => r.Open && r.Visible && !r.IsFull);
    }

    public static void Enter(PunRoom room, PhotonPlayer player)
    {
        room.LastActorNumber++;
        player.ID = room.LastActorNumber;
        player.room = room;
        room.Players.Add(player);
        if (player != LocalPlayer)
        {
            Post(room, () => SendCallback("OnPhotonPlayerConnected", player));
        }
    }

    /// <summary>The player leaves its room; the master client passes to the earliest one left; an empty room goes.</summary>
    public static void Leave(PhotonPlayer player)
    {
        PunRoom room = player.room;
        if (room == null)
        {
            return;
        }
        room.Players.Remove(player);
        player.room = null;
        if (room.Players.Count == 0)
        {
            room.Home.Remove(room);
        }
        if (player != LocalPlayer)
        {
            Post(room, () => SendCallback("OnPhotonPlayerDisconnected", player));
        }
    }

    static List<PhotonPlayer> Targets(PunRoom room, PhotonPlayer sender, PhotonTargets target)
    {
        List<PhotonPlayer> players = new List<PhotonPlayer>(room.Players);
        if (target == PhotonTargets.Others)
        {
            players.Remove(sender);
        }
        else if (target == PhotonTargets.MasterClient)
        {
            players.RemoveAll(p => p != room.MasterClient);
        }
        return players;
    }

    /// <summary>
    /// Sends an RPC from a player in a room to the targets there: peers record it, the local client runs it, at once
    /// when it sent it itself (on localView), else at the start of the next frame.
    /// </summary>
    public static void RouteRpc(PhotonPlayer sender, int viewID, PhotonView localView, string methodName, PhotonTargets target, object[] args)
    {
        PunRoom room = sender.room;
        bool runHere = false;
        foreach (PhotonPlayer player in Targets(room, sender, target))
        {
            if (player.peer != null)
            {
                player.peer.ReceivedRpcs.Add(new PhotonStandInRpc(viewID, methodName, (object[])args.Clone(), sender));
            }
            else if (sender == LocalPlayer)
            {
                runHere = true;
            }
            else
            {
                Post(room, () => ExecuteRpc(FindView(viewID, methodName), methodName, args, sender));
            }
        }
        if (runHere)
        {
            ExecuteRpc(localView, methodName, args, sender);
        }
    }

    /// <summary>A peer streams values for a view to the others in its room.</summary>
    public static void RouteStream(PhotonPlayer sender, int viewID, object[] values)
    {
        PunRoom room = sender.room;
        foreach (PhotonPlayer player in Targets(room, sender, PhotonTargets.Others))
        {
            if (player.peer != null)
            {
                player.peer.ReceivedStreams.Add(new PhotonStandInStream(viewID, (object[])values.Clone(), sender));
            }
            else
            {
                Post(room, () => ReadStream(viewID, values, sender));
            }
        }
    }
    #endregion

    #region the local client
    /// <summary>Queues what the server sends the local client in that room; dropped if the client has left it by then.</summary>
    static void Post(PunRoom room, Action action)
    {
        if (CurrentRoom != room)
        {
            return;
        }
        StandIn.NextFrame(() =>
        {
            if (CurrentRoom == room)
            {
                action();
            }
        });
    }

    /// <summary>An exception in a script is printed and the frame goes on, as in Unity.</summary>
    static void Guarded(Action action, string what)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("Exception in " + what + ": " + e);
        }
    }

    /// <summary>Calls the method on every active MonoBehaviour by SendMessage, once per GameObject, as PUN does.</summary>
    public static void SendCallback(string methodName, object arg)
    {
        List<GameObject> targets = new List<GameObject>();
        HashSet<GameObject> seen = new HashSet<GameObject>();
        foreach (UnityEngine.MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<UnityEngine.MonoBehaviour>())
        {
            if (seen.Add(behaviour.gameObject))
            {
                targets.Add(behaviour.gameObject);
            }
        }
        foreach (GameObject target in targets)
        {
            if (target != null)
            {
                target.SendMessage(methodName, arg, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public static void RegisterView(PhotonView view)
    {
        if (view.viewID > 0)
        {
            Views[view.viewID] = view;
        }
    }

    public static void UnregisterView(PhotonView view)
    {
        PhotonView registered;
        if (Views.TryGetValue(view.viewID, out registered) && ReferenceEquals(registered, view))
        {
            Views.Remove(view.viewID);
        }
    }

    /// <summary>The lowest scene view ID that no live view holds.</summary>
    public static int FreeSceneViewID()
    {
        int id = 1;
        PhotonView registered;
        while (Views.TryGetValue(id, out registered) && registered != null)
        {
            id++;
        }
        return id;
    }

    static PhotonView FindView(int viewID, string what)
    {
        PhotonView view;
        if (Views.TryGetValue(viewID, out view) && view != null)
        {
            return view;
        }
        Debug.LogError("Received \"" + what + "\" for viewID " + viewID + " but this PhotonView does not exist!");
        return null;
    }

    /// <summary>
    /// Runs the [PunRPC] methods of that name on the components of the view's GameObject whose parameters take the
    /// arguments, with a PhotonMessageInfo added where the method takes one last.
    /// </summary>
    static void ExecuteRpc(PhotonView view, string methodName, object[] args, PhotonPlayer sender)
    {
        if (view == null)
        {
            return;
        }
        bool received = false;
        foreach (UnityEngine.MonoBehaviour behaviour in view.GetComponents<UnityEngine.MonoBehaviour>())
        {
            foreach (MethodInfo method in behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (method.Name != methodName || !method.IsDefined(typeof(PunRPC), true))
                {
                    continue;
                }
                ParameterInfo[] parameters = method.GetParameters();
                object[] callArgs;
                if (parameters.Length == args.Length && Fits(parameters, args))
                {
                    callArgs = (object[])args.Clone();
                }
                else if (parameters.Length == args.Length + 1 && parameters[args.Length].ParameterType == typeof(PhotonMessageInfo) && Fits(parameters, args))
                {
                    callArgs = new object[args.Length + 1];
                    args.CopyTo(callArgs, 0);
                    callArgs[args.Length] = new PhotonMessageInfo(sender);
                }
                else
                {
                    continue;
                }
                received = true;
                Invoke(method, behaviour, callArgs);
            }
        }
        if (!received)
        {
            Debug.LogError("PhotonView with ID " + view.viewID + " has no method \"" + methodName + "\" marked with the [PunRPC] property that takes " + args.Length + " argument(s).");
        }
    }

    static bool Fits(ParameterInfo[] parameters, object[] args)
    {
        for (int i = 0; i < args.Length; i++)
        {
            Type type = parameters[i].ParameterType;
            if (args[i] == null ? type.IsValueType : !type.IsInstanceOfType(args[i]))
            {
                return false;
            }
        }
        return true;
    }

    public static void Invoke(MethodInfo method, object target, object[] args)
    {
        try
        {
            method.Invoke(method.IsStatic ? null : target, args);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    /// <summary>The observed components of a view read what a peer streamed for it.</summary>
    static void ReadStream(int viewID, object[] values, PhotonPlayer sender)
    {
        PhotonView view = FindView(viewID, "OnPhotonSerializeView");
        if (view != null)
        {
            view.Serialize(new PhotonStream(false, values), new PhotonMessageInfo(sender));
        }
    }

    /// <summary>
    /// Each frame: the observed components of the local client's own views write their state, which the other
    /// players in the room receive. Alone in a room nothing is sent.
    /// </summary>
    static void RunViewUpdate()
    {
        if (State != PeerStateValue.Connected || CurrentRoom == null || CurrentRoom.Players.Count <= 1)
        {
            return;
        }
        foreach (PhotonView view in new List<PhotonView>(Views.Values))
        {
            if (view == null || !view.isMine || !view.gameObject.activeInHierarchy)
            {
                continue;
            }
            PhotonStream stream = new PhotonStream(true, null);
            Guarded(() => view.Serialize(stream, new PhotonMessageInfo(LocalPlayer)), "OnPhotonSerializeView");
            if (stream.Count == 0 || CurrentRoom == null)
            {
                continue;
            }
            foreach (PhotonPlayer player in CurrentRoom.Players)
            {
                if (player.peer != null)
                {
                    player.peer.ReceivedStreams.Add(new PhotonStandInStream(view.viewID, stream.ToArray(), LocalPlayer));
                }
            }
        }
    }
    #endregion
}
