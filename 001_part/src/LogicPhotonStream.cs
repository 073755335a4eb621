/*
 * Keeps the match clocks. On the master, Update adds one to playTime each second while the game is
 * Playing, and one to startTime each second while it is Counting. OnPhotonSerializeView sends both
 * values to the other clients. GameManager reads playTime to advance its phases and calls Refresh
 * to zero the clocks for a new round.
 */
using UnityEngine;
using Photon;

public class LogicPhotonStream : Photon.MonoBehaviour {
    public static LogicPhotonStream mInstance;
    ///time
    public int playTime;
    public int startTime;
    public float remainTime = 600;
    private float vTime;

    #region//Unity
    private void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    public void Refresh()
    {
        startTime = 0;
        playTime = 0 ; 
        vTime = 0.0f;
    }

    public void ResetPlayTime()
    {
        startTime = 0;
    }

    private void OnDestroy()
    {
        if (mInstance != null)
        {
            mInstance = null;
        }
    }

	void Start () {
	}

	void Update () {
        if (PhotonNetwork.isMasterClient)
        {
            if (GameManager.instance.gameState == GameState.Playing)
            {
                // vTime is reset to 0 rather than reduced by one, so the part past one second is
                // dropped and each tick takes slightly more than a second.
                vTime += Time.deltaTime;
                if (vTime > 1.0f)
                {
                    vTime = 0.0f;
                    playTime = playTime + 1;
                }
            }
            if (GameManager.instance.gameState == GameState.Counting)
            {
                vTime += Time.deltaTime;
                if (vTime > 1.0f)
                {
                    vTime = 0.0f;
                    startTime = startTime + 1;
                }
            }


        }
    }
    #endregion

    /// <param name="stream"></param>
    /// <param name="info"></param>
    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // Values are read in the order they were written, playTime then startTime, so both
        // branches must keep the same order.
        if (stream.isWriting)
        {
            stream.SendNext(playTime);
            stream.SendNext(startTime);
        }
        else
        {
            playTime = (int)stream.ReceiveNext();
            startTime = (int)stream.ReceiveNext();
        }
    }
}
