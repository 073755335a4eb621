// Stand-in for Photon PUN Classic 1.x: PhotonView with RPCs and observed components, the RPC attribute and targets,
// PhotonMessageInfo, PhotonStream, and the Photon.MonoBehaviour / Photon.PunBehaviour base classes.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>Marks a method that PhotonView.RPC may call.</summary>
[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public enum PhotonTargets
{
    All,
    Others,
    MasterClient
}

public class PhotonMessageInfo
{
    public readonly PhotonPlayer sender;

    internal PhotonMessageInfo(PhotonPlayer sender)
    {
        this.sender = sender;
    }
}

/// <summary>What an observed component writes (SendNext) for the other players, or reads (ReceiveNext) from the owner.</summary>
public class PhotonStream
{
    readonly bool write;
    readonly List<object> data;
    int next;

    internal PhotonStream(bool write, object[] incoming)
    {
        this.write = write;
        data = incoming != null ? new List<object>(incoming) : new List<object>();
    }

    public bool isWriting { get { return write; } }

    internal int Count { get { return data.Count; } }

    public void SendNext(object obj)
    {
        if (!write)
        {
            Debug.LogError("Error: you cannot write/send to this stream that you are reading!");
            return;
        }
        data.Add(obj);
    }

    public object ReceiveNext()
    {
        if (write)
        {
            Debug.LogError("Error: you cannot read this stream that you are writing!");
            return null;
        }
        return data[next++];
    }

    internal object[] ToArray()
    {
        return data.ToArray();
    }
}

/// <summary>
/// A networked object. Views placed in a scene are scene views: the master client owns them. A view left with
/// viewID 0 gets the lowest free scene view ID on Awake, as the editor assigns them.
/// </summary>
public class PhotonView : Photon.MonoBehaviour
{
    int id;

    /// <summary>Components whose OnPhotonSerializeView(PhotonStream, PhotonMessageInfo) runs each frame.</summary>
    public List<Component> ObservedComponents = new List<Component>();

    public int viewID
    {
        get { return id; }
        set
        {
            PunCore.UnregisterView(this);
            id = value;
            PunCore.RegisterView(this);
        }
    }

    /// <summary>The local client controls the view: for a scene view, when it is the master client.</summary>
    public bool isMine { get { return PhotonNetwork.isMasterClient; } }

    void Awake()
    {
        if (id == 0)
        {
            id = PunCore.FreeSceneViewID();
        }
        PunCore.RegisterView(this);
    }

    void OnDestroy()
    {
        PunCore.UnregisterView(this);
    }

    /// <summary>
    /// Calls the [PunRPC] method of that name on this GameObject's components: All runs here at once and on the
    /// others, Others only on the others, MasterClient only on the master client. Only sent in a room.
    /// </summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (!PhotonNetwork.connected)
        {
            Debug.LogError("Cannot send messages when not connected. Either connect to Photon OR use offline mode!");
            return;
        }
        if (PhotonNetwork.room == null)
        {
            Debug.LogWarning("RPCs can only be sent in rooms. Call of \"" + methodName + "\" gets executed locally only, if at all.");
            return;
        }
        PunCore.RouteRpc(PhotonNetwork.player, id, this, methodName, target, parameters ?? new object[0]);
    }

    /// <summary>Hands the stream to each observed component in turn.</summary>
    internal void Serialize(PhotonStream stream, PhotonMessageInfo info)
    {
        foreach (Component component in ObservedComponents)
        {
            if (component == null)
            {
                continue;
            }
            for (Type type = component.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod("OnPhotonSerializeView", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new Type[] { typeof(PhotonStream), typeof(PhotonMessageInfo) }, null);
                if (method != null)
                {
                    PunCore.Invoke(method, component, new object[] { stream, info });
                    break;
                }
            }
        }
    }
}

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        /// <summary>The PhotonView on this GameObject.</summary>
        public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
    }

    /// <summary>A MonoBehaviour with PUN's callbacks as virtual methods; PUN calls them by SendMessage.</summary>
    public class PunBehaviour : Photon.MonoBehaviour
    {
        public virtual void OnConnectedToMaster()
        {
        }

        public virtual void OnJoinedLobby()
        {
        }

        public virtual void OnJoinedRoom()
        {
        }
    }
}
