/*
 * Batches player state on the master client and fans it out, and sends projectile and knock-back
 * events as tab-separated strings. The master keeps one message per sender in a static dictionary.
 * TriggerNetworkEvent joins those entries into one newline-separated string, empties the
 * dictionary and sends the string to all clients. Each client then hands every id and message pair
 * to PlayersManager.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System.Globalization;


public class MsgUpdatePlayers : Photon.MonoBehaviour
{
	/// <summary>
	/// Latest message per sender ID; emptied on each broadcast.
	/// </summary>
	static Dictionary<string, string> _playerMsgs = new Dictionary<string, string>();
	private static PhotonView _networkView = null;

	public static void AddPlayerMsg(string id, string msg)
	{
		if (_playerMsgs.ContainsKey(id))
		{
			_playerMsgs.Remove(id);
		}
		_playerMsgs.Add(id, msg);
	}
	
	/// <summary>
	/// Updates sent by any client other than the master are dropped.
	/// </summary>
	[PunRPC]
	public void OnMsgUpdatePlayers(string parameters, PhotonMessageInfo mi)
	{
		if (mi.sender == null || !mi.sender.isMasterClient)
		{
			return;
		}

		char[] charSeparators = new char[] { '\n' };
		string[] strsplit = parameters.Split(charSeparators);
		
		// Example: "1\nA\n2\nB" splits into four parts and yields the pairs (1, A) and (2, B).
		for (int i = 0; i < strsplit.Length; i += 2)
		{
			PlayersManager.OnPlayerNetworkUpdated(strsplit[i], strsplit[i + 1]);
		}
	}
	
	[PunRPC]
	public void OnThrowSnowball(string parameters,PhotonMessageInfo mi)
	{
		PlayersManager.OnPlayerNetworkUpdatedSnowBall(mi.sender.ID.ToString(),parameters);
	}

	[PunRPC]
	public void OnShootArrow(string parameters,PhotonMessageInfo mi)
	{
		PlayersManager.OnPlayerNetworkUpdatedShootArrow(mi.sender.ID.ToString(),parameters);
	}

	[PunRPC]
	public void OnBeatBack(string parameters,PhotonMessageInfo mi)
	{
		PlayersManager.OnPlayerNetworkUpdatedBeatBack(mi.sender.ID.ToString(),parameters);
	}
	
	// Use this for initialization
	void Start () 
	{
		_networkView = photonView;
	}

	public static void TriggerNetworkEvent()
	{
		StringBuilder sb = new StringBuilder();
		
		foreach(KeyValuePair<string, string> pair in _playerMsgs)
		{
			sb.Append(pair.Key);
			sb.Append('\n');
			sb.Append(pair.Value);
			sb.Append('\n');
		}
		_playerMsgs.Clear();

		// Drops the newline after the last message so the split yields an even count of parts.
		sb.Remove(sb.Length - 1, 1);

		object[] args = {sb.ToString()};
		_networkView.RPC("OnMsgUpdatePlayers",PhotonTargets.All,args);
	}
	
	public static void ThrowSnowBall(Vector3 tpositon,Vector3 tforward)
	{
		StringBuilder sb = new StringBuilder();
		
		// Invariant culture writes a period as the decimal separator whatever the local culture.
		sb.AppendFormat(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t", tpositon.x, tpositon.y,  tpositon.z);
		sb.AppendFormat(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t", tforward.x, tforward.y,  tforward.z);
		
		object[] args = {sb.ToString()};
		_networkView.RPC("OnThrowSnowball",PhotonTargets.Others,args);
	}
	
	public static void ShootArrow(Vector3 tpositon,Vector3 tforward,Quaternion trotation)
	{
		StringBuilder sb = new StringBuilder();
		
		sb.AppendFormat(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t", tpositon.x, tpositon.y,  tpositon.z);
		sb.AppendFormat(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t", tforward.x, tforward.y,  tforward.z);
		sb.AppendFormat(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3}\t", trotation.x, trotation.y,  trotation.z,trotation.w);
		
		object[] args = {sb.ToString()};
		_networkView.RPC("OnShootArrow",PhotonTargets.Others,args);
	}

	public static void BeatBack(int playerID,Vector3 tmovedirection)
	{
		StringBuilder sb = new StringBuilder();
		
		sb.AppendFormat("{0}\t", playerID);
		// Field order is target ID, then x, y, z; PlayersManager.OnPlayerNetworkUpdatedBeatBack
		// parses them with the invariant culture and reads fields 1 and 3.
		sb.AppendFormat(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t", tmovedirection.x, tmovedirection.y,  tmovedirection.z);
		
		object[] args = {sb.ToString()};
		_networkView.RPC("OnBeatBack",PhotonTargets.Others,args);
	}
}
