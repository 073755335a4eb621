using UnityEngine;

public class RandomMatchmakerNewTest : Photon.PunBehaviour {

	PhotonView myPhotonView;

	public void Start() {
        // "0.1" is the game version string. Clients with different strings are kept apart by
        // Photon.
        PhotonNetwork.ConnectUsingSettings("0.1");
	
	}

    
    // You need the special case of JoinRandom, because when this client connects to the Master Server, it will attempt to 
    // join a random room, right away. If that fails, you want to create a room with a random name.
    public override void OnConnectedToMaster()
    {
        Debug.Log("OnConnectedToMaster... ...");
        PhotonNetwork.JoinRandomRoom();
    }

    /// <summary>
    /// PUN calls this by name when JoinRandomRoom finds no room. A null name lets the server
    /// generate one.
    /// </summary>
    public void OnPhotonRandomJoinFailed()
    {
         PhotonNetwork.CreateRoom(null);
    }

    //进入房间
    public override void OnJoinedRoom()
    {
        Debug.Log("OnJoinedRoom... ...");
    }

    public void OnPhotonPlayerConnected(PhotonPlayer player)
    {
        if(PhotonNetwork.isMasterClient)
        {
        }
    }

    void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        Debug.Log("OnPhotonPlayerDisconnected");
        // Frees the leaving player's remote slot.
        PlayersManager.OnPlayerDisconnected(player.ID.ToString());
    }
}
