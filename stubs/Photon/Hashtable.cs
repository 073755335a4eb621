// Stand-in for Photon PUN Classic 1.x (ExitGames.Client.Photon, the client library under PUN): the property table and the peer states.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    /// <summary>Room and player properties. A key that is not there reads as null.</summary>
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get
            {
                object value;
                return TryGetValue(key, out value) ? value : null;
            }
            set { base[key] = value; }
        }
    }

    /// <summary>State of the connection to the server.</summary>
    public enum PeerStateValue
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 3
    }
}
