/*
 * Sends the local player's state string to the master client, which stores it per sender ID in
 * MsgUpdatePlayers for its next broadcast. It also forwards arrow, snowball and knock-back events
 * to MsgUpdatePlayers while connected. These relays send nothing until Start has stored the
 * PhotonView.
 */
using UnityEngine;

public class MsgUpdatePlayer : Photon.MonoBehaviour
{
	private static PhotonView _networkView;
	private PlayerLocal playerLocal ;
	/// <summary>
	/// Runs on the master client, the only target of the send below; a newer message from the same
	/// sender replaces the stored one.
	/// </summary>
	[PunRPC]
	public void OnMsgUpdatePlayer(string parameter,PhotonMessageInfo info)
	{
		//save player data into dictionary
		MsgUpdatePlayers.AddPlayerMsg(info.sender.ID.ToString(), parameter);
	}

	// Use this for initialization
	void Start () 
	{
		_networkView = photonView;
	}

	public static void TriggerNetworkEvent()
	{
		if (_networkView != null)
		{
			if (PhotonNetwork.connected)
			{
				object[] args = {PlayersManager.localPlayer.parameter};
				_networkView.RPC("OnMsgUpdatePlayer",PhotonTargets.MasterClient,args);
			
                // On the master, this same call also broadcasts the batch collected so far.
                if (PhotonNetwork.isMasterClient)
                {
                    MsgUpdatePlayers.TriggerNetworkEvent();
                }
                PlayersManager.localPlayer.playerMotor.isShooting = false;
			}
			else
			{
				if (PlayersManager.localPlayer.playerMotor.isShooting)
				{
					PlayersManager.localPlayer.playerMotor.isShooting = false;
				}
			}
		}
		PlayersManager.localPlayer.playerMotor.isShooting = false;
	}
	 
	public static void ShootArrow(Vector3 tpositon,Vector3 tforward,Quaternion trotation)
	{
		if (_networkView != null)
		{
			if(PhotonNetwork.connected)
			{
				MsgUpdatePlayers.ShootArrow(tpositon,tforward,trotation);
			}

		}
	}

	public static void ThrowSnowball(Vector3 tpositon,Vector3 tforward)
	{
		if (_networkView != null)
		{
			if(PhotonNetwork.connected)
			{
				MsgUpdatePlayers.ThrowSnowBall(tpositon,tforward);
			}
		}
	}

	public static void BeatBack(int playerID,Vector3 movedirection)
	{
		if (_networkView != null)
		{
			if(PhotonNetwork.connected)
			{
				MsgUpdatePlayers.BeatBack(playerID,movedirection);
			}
		}
	}
}
