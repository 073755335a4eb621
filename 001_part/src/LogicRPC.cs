/*
 * Sends game events to every client in the room through the scene's PhotonView. Each public sender
 * calls RPC with PhotonTargets.All and the name of its [PunRPC] receiver, so the sending client
 * runs the receiver as well. Receivers pass the event on to GameManager, UIMessageManager, the
 * local player or GameDataKit. Payloads are strings packed with separators: '^' splits winner id
 * and name, '~' and '^' split chest slots, and '_' splits chest positions. Sender and receiver
 * formats must therefore match.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicRPC : MonoBehaviour
{
    public static LogicRPC mInstance;
    /// <summary>
    /// Static, so every instance shares the PhotonView taken by whichever Awake ran last.
    /// </summary>
    private static PhotonView mScenePhotonView;

    private float delataTime;
    private float timeInterval = 1f;

    #region //Unity
    private void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
        // PhotonView
        mScenePhotonView = base.GetComponent<PhotonView>();
    }

    private void OnDestroy()
    {
        if (mInstance != null)
        {
            mInstance = null;
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
    #endregion

    #region//
    /// <summary>
    /// 通知游戏开始
    /// </summary>
    /// <param name="startPlayerNum">开始前加入的用户数量</param>
    public void BroadcastGameStart(int startPlayerNum)
    {
        // Photon looks the RPC up by this string, so the string must match the receiver's method
        // name exactly.
        mScenePhotonView.RPC("OnBroadcastGameStart", PhotonTargets.All, startPlayerNum);
    }
    /// <summary>
    /// 通知游戏开始后的逻辑
    /// </summary>
    /// <param name="startPlayerNum">开始前加入的用户数量</param>
    [PunRPC]
    public void OnBroadcastGameStart(int startPlayerNum)
    {
        if (GameManager.instance != null)
        {
            GameManager.instance.GameStart(startPlayerNum);
        }
    }
    #endregion

    #region//
    /// <summary>
    /// 广播游戏结束
    /// </summary>
    /// <param name="winnerIdName"></param>
    public void BroadcastGameOver(string winnerIdName)
    {
        mScenePhotonView.RPC("OnBroadcastGameOver", PhotonTargets.All, winnerIdName);
    }
    /// <summary>
    /// 游戏结束逻辑
    /// </summary>
    /// <param name="result"></param>
    [PunRPC]
    public void OnBroadcastGameOver(string result)
    {

        // Expects "id^name": "7^abc" gives winnerId 7 and winnerName abc. A string without '^' or
        // with an id that is not a number throws.
        int winnerId = int.Parse(result.Split('^')[0]);
        string winnerName = result.Split('^')[1];
        string msg = string.Empty;
        if (GameManager.instance != null)
        {
            // Each client compares the winner id with its own Photon id to choose its message.
            if (PhotonNetwork.player.ID == winnerId)
            {
                msg = "System^ Game Over! You are the winner.";
            }
            else
            {
                msg = "System^ Game Over! The winner is " + winnerName;
            }

            GameManager.instance.GameOver(msg);
        }
    }

    /// <summary>
    /// 广播服务器系统消息
    /// </summary>
    /// <param name="msg"></param>
    public void AddOneSystemMessage(string msg)
    {
        mScenePhotonView.RPC("OnAddOneSystemMessage", PhotonTargets.All, msg);
    }
    /// <summary>
    /// 广播服务器系统消息
    /// </summary>
    /// <param name="msgArg"></param>
    [PunRPC]
    public void OnAddOneSystemMessage(string msgArg)
    {
        UIMessageManager.mInstance.OnAddOneSystemMessage(msgArg);
    }

    #endregion

    #region//
    /// <summary>
    /// 广播服务器 聊天消息
    /// </summary>
    /// <param name="msg"></param>
    public void AddOneChatMessage(string msg)
    {
        mScenePhotonView.RPC("OnAddOneChatMessage", PhotonTargets.All, msg);
    }
    /// <summary>
    /// 广播聊天消息
    /// </summary>
    /// <param name="msgArg"></param>
    [PunRPC]
    public void OnAddOneChatMessage(string msgArg)
    {
        UIMessageManager.mInstance.OnAddOneChatMessage(msgArg);
    }
    #endregion

    /// <param name="attackid"></param>
    /// <param name="id"></param>
    public void SkillBoneDamage(string attackid , string id)
    {
        mScenePhotonView.RPC("OnSkillBoneDamage", PhotonTargets.All, attackid , id);
    }
    /// <param name="attackid"></param>
    /// <param name="id"></param>
    [PunRPC]
    public void OnSkillBoneDamage(string attackid, string id)
    {
        // Every client receives this RPC, but only the client whose local player matches id takes
        // 20 damage credited to attackid.
        if (PlayersManager.localPlayer.identify.Equals(id))
        {
            //20
            PlayerInfoManager._instance.mPlayerInfo.BeDamageCutHealth(attackid , 20);
        }
    }

    /// <param name="chestData"></param>
    public void SynchronizeChestData(string chestData)
    {
        mScenePhotonView.RPC("OnSynchronizeChestData", PhotonTargets.All, chestData);
    }

    /// <param name="chestData"></param>
    [PunRPC]
    public void OnSynchronizeChestData(string chestData)
    {
        // The first call creates one list per registered chest position, and later calls reuse the
        // array. Each existing list is cleared and each missing one created, so the data reflects
        // only this message.
        if(GameDataKit.chestDataListArray == null)
        {
            GameDataKit.chestDataListArray = new List<ChestSlotData>[RegisterChest.ChestsPositionList.Count];
        }
        for(int a = 0; a < GameDataKit.chestDataListArray.Length; a ++)
        {
            if(GameDataKit.chestDataListArray[a] == null)
            {
                GameDataKit.chestDataListArray[a] = new List<ChestSlotData>();
                continue;
            }
            
            GameDataKit.chestDataListArray[a].Clear();
        }
        // Chests are separated by '~' and their slots by '^', and each slot is a ChestSlotData
        // JSON; chest i fills list i. Example: "A^B~C" puts slots A and B in chest 0 and slot C in
        // chest 1.
        string[] splitChest = chestData.Split('~');
        for (int i = 0; i < splitChest.Length; i++)
        {
            string[] slotDatas = splitChest[i].Split('^');
            for (int j = 0; j < slotDatas.Length; j++)
            {
                ChestSlotData slotData = JsonUtility.FromJson<ChestSlotData>(slotDatas[j]);
                GameDataKit.chestDataListArray[i].Add(slotData);
            }
        }

        //master_client
        if (PhotonNetwork.isMasterClient)
        {
            // Only the master triggers the start event, after its own chest data is filled.
            MsgStartGame.TriggerNetworkEvent();
        }
    }

    /// <param name="posList"></param>
    public void ChestPosToDestroy(List<Vector3i> posList)
    {
        string posData = string.Empty;
        //posList  json
        for (int i = 0; i < posList.Count; i++)
        {
            // Each position becomes JSON followed by '_', which leaves a trailing separator. The
            // receiver skips it as an empty piece.
            posData = posData + JsonUtility.ToJson(posList[i]) + "_";
        }

        mScenePhotonView.RPC("OnChestPosToDestroy", PhotonTargets.All, posData);
    }
    /// <param name="posStr"></param>
    [PunRPC]
    public void OnChestPosToDestroy(string posStr)
    {

        List<Vector3i> posList = new List<Vector3i>();
        string[] strList = posStr.Split('_');

        for (int i = 0; i < strList.Length; i++)
        {
            //json  jsonVector
            if (strList[i] != string.Empty)
            {
                posList.Add(JsonUtility.FromJson<Vector3i>(strList[i]));
            }
        }

        //refresh player
        PlayersManager.localPlayer.ResetStaticRegisterChestData(posList);

        PlayersManager.localPlayer.ReBuildRandomChest(posList);



        // Only the master fills chest data after the rebuild, here from chestInfoDic.
        // GameManager's ChestReaet phase uses chestInfoDic2 instead.
        if (PhotonNetwork.isMasterClient)
        {
            GameManager.instance.RefreshChestData(GameDataKit.chestInfoDic);
        }
    }

}
