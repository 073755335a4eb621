/*
 * Connects to Photon with the settings file unless already connected, and when a player
 * disconnects tells PlayersManager to drop that player's remote entry.
 */
using UnityEngine;

public class RandomMatchmakerTest : Photon.PunBehaviour
{
	PhotonView myPhotonView;
	 
	void Start() {
        if (!PhotonNetwork.connected)
        {
            PhotonNetwork.ConnectUsingSettings("0.1");
        }

		myPhotonView = photonView;
	}

	void OnPhotonPlayerDisconnected(PhotonPlayer player)
	{
		Debug.Log("OnPhotonPlayerDisconnected");
		PlayersManager.OnPlayerDisconnected(player.ID.ToString());
	}

	public override void OnJoinedLobby()
	{
	}

	public void OnPhotonRandomJoinFailed() {
	}

	public override void OnJoinedRoom()
	{
	}
}
