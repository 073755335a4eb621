/*
 * Sends an RPC over Photon that makes every client rebuild its chest cache. TriggerNetworkEvent
 * needs Start to have stored the photon view first.
 */
using UnityEngine;

public class MsgStartGame : Photon.MonoBehaviour {
    private static PhotonView _networkView;

    [PunRPC]
    public void OnMsgStartGame() {
        ChestsManager.RefreshChestsData();
    }

    void Start() {
        _networkView = this.photonView;
    }

    public static void TriggerNetworkEvent()
    {
        _networkView.RPC("OnMsgStartGame", PhotonTargets.All);
    }
}
