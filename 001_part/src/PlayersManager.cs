/*
 * Tracks the local player and the remote players seen over Photon, keyed by Photon player ID
 * strings in a static dictionary. Start builds a pool of 24 RemotePlayer objects. A state update
 * for an unknown ID takes the first inactive pooled object, and a disconnect removes the ID, then
 * refreshes and hides its object. Static helpers hit-test segments against remote players, apply
 * knock-back to the local player and list all players with the local one first. The static
 * references are set in Awake and cleared when the object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Dest.Math;
using System.Globalization;

public class PlayersManager :MonoBehaviour
{
	public Transform remotePlayerHeadPrefab;

	[HideInInspector]
	public Transform remotePlayers;
	/// <summary>
	/// Remote players only; the local player is kept apart, which is why allPlayersCount adds one.
	/// </summary>
	static Dictionary<string, PlayerRemote> _remotePlayers = new Dictionary<string, PlayerRemote>(); 

	public static PlayersManager gPlayersManager = null;
	public static PlayerLocal localPlayer = null;

	public PlayerModelAppearance playerModelAppearance;

    void Awake()
    {
        gPlayersManager = this;

		SkinsManager.LoadSkins ();

		localPlayer = transform.Find("Player").GetComponent<PlayerLocal>() as PlayerLocal;
    }

    // Use this for initialization
    void Start()
    {
		// The local player is initialized only in the scenes named Game and Home.
		if (Application.loadedLevelName == "Game" || Application.loadedLevelName == "Home") {
			localPlayer.InitializePlayer();
		}
		localPlayer.itemInHandNow = 0;

		remotePlayers = transform.Find ("RemotePlayers");
		// Fixed pool: once all 24 children are active, the remotePlayer getter returns null.
		for (int i = 0; i < 24; i++) {
			Transform trans = new GameObject("RemotePlayer").transform;
			trans.parent = remotePlayers;
			trans.localPosition = Vector3.zero;
			trans.localRotation = Quaternion.identity;
			trans.localScale = Vector3.one;

			PlayerRemote player = trans.gameObject.AddComponent<PlayerRemote>();
			player.namePanel = Instantiate (remotePlayerHeadPrefab) as Transform;
			player.InitializePlayer();
		}

		if (PlayerGenerator.mInstance != null && WorldGenerator.mInstance != null)
		{
			string prefabname;
			string mapname = WorldGenerator.mapName;

			// The spawn point comes from a resource prefab whose name is Prefabs/Birth_Point_
			// followed by the current map name.
			prefabname = "Prefabs/Birth_Point_" + mapname;
			GameObject go = Resources.Load(prefabname) as GameObject;
			PlayerGenerator.mInstance.SetPlayerSpawnPosition(go.transform.position);
		}

		if (playerModelAppearance == PlayerModelAppearance.FirstPerson) {
			localPlayer.playerModel.modelBiped.OnlyShowRightArm();
		}

		// Under any other object name, the local player is activated and its model unfrozen at
		// once.
		if(this.gameObject.transform.name != "PlayersManager")
		{
			localPlayer.isActive=true;
			localPlayer.playerModel.isStatic=false;
		}
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDestroy()
    {
        ClearData();
    }
	
	public static PlayerBase CheckRaycastPlayers(Dest.Math.Segment3 ray)
	{
		float minDis = float.MaxValue;
		PlayerBase gotPlayer = null;

		foreach (KeyValuePair<string, PlayerRemote> pair in _remotePlayers)
		{
			float size = 0.22f;
			float height = 2.0f;
			// Box 0.44 wide and deep and 2 tall, standing on the player's position.
			AAB3 playerBounding = new AAB3(pair.Value.position - new Vector3(size,0,size),pair.Value.position + new Vector3(size,height,size));

			if (Intersection.TestSegment3AAB3(ref ray, ref playerBounding))
			{
				// Squared distance from the segment start to a point 2 above the feet; the
				// smallest wins, so the nearest hit player is returned.
				float dis = (pair.Value.position + Vector3.up * 2 - ray.P0).sqrMagnitude;
				if (dis < minDis)
				{
					minDis = dis;
					gotPlayer = pair.Value;
				}
			}

		}

		return gotPlayer;
	}

	public static PlayerBase CheckSnowBallHitPlayers(ref Dest.Math.Segment3 line)
	{
		Segment3Box3Intr intr;
		// Returns the first hit in dictionary order, not the nearest.
		foreach (KeyValuePair<string, PlayerRemote> pair in _remotePlayers)
		{
			Box3 playerBounding = pair.Value.boundingBox;
			if (Intersection.FindSegment3Box3(ref line, ref playerBounding, out intr))
			{
				return pair.Value;
			}
		}
		return null;
	}

	public static PlayerBase CheckBlockHavePlayers(ref Dest.Math.Segment3 line)
	{
		Segment3Box3Intr intr;
		foreach (KeyValuePair<string, PlayerRemote> pair in _remotePlayers)
		{
			Box3 playerBounding = pair.Value.boundingBox;
			if (Intersection.FindSegment3Box3(ref line, ref playerBounding, out intr))
			{
				return pair.Value;
			}
		}
		return null;
	}

	#region getters

	public static PlayerRemote remotePlayer
	{
		get
		{
			int mChildCount = gPlayersManager.remotePlayers.childCount;
			Transform playerTrans = null;
			for (int i = 0; i < mChildCount; ++i )
			{
				playerTrans = gPlayersManager.remotePlayers.GetChild(i);
				// An inactive child counts as free; the player returned is marked visible.
				if (!playerTrans.gameObject.activeSelf)
				{
					PlayerRemote player = playerTrans.GetComponent<PlayerRemote>();
					player.isVisible = true;
					return player;
				}
			}
			return null;
		}
	}

	public static PlayerBase GetPlayerByIdentify(string id)
	{
		if (id == localPlayer.identify)
		{
			return localPlayer;
		}

		if (_remotePlayers.ContainsKey(id))
		{
			return _remotePlayers[id];
		}

		return null;
	}
	#endregion

	#region PlayerRemote Operation 

	public static void OnPlayerDisconnected(string id)
	{
		if (_remotePlayers.ContainsKey(id))
		{
			_remotePlayers.Remove(id);
		}

		int mChildCount = gPlayersManager.remotePlayers.childCount;
		Transform playerTrans = null;
		// Only active children are checked, and each one whose identify matches is refreshed and
		// hidden.
		for (int i = 0; i < mChildCount; ++i )
		{
			playerTrans = gPlayersManager.remotePlayers.GetChild(i);
			if(playerTrans.gameObject.activeSelf)
			{
				PlayerRemote player = playerTrans.GetComponent<PlayerRemote>();
				if (player.identify == id)
				{
					player.RefreshPlayer();
					player.isVisible = false;
				}
			}
		}
	}

	public static void OnPlayerNetworkUpdated(string id, string parameter)
	{
		bool isNew= false;
		// Updates carrying this client's own ID are ignored.
		if (PhotonNetwork.player.ID.ToString() != id)
		{
			foreach (KeyValuePair<string, PlayerRemote> pair in _remotePlayers)
			{

			}
			if (!_remotePlayers.ContainsKey(id))
			{
				// An ID gets a pooled object only if it appears in the current Photon player list.
				foreach (PhotonPlayer player in PhotonNetwork.playerList)
				{
					if (player.ID.ToString() != id)
						continue;

					string nickname = string.Empty;
					PlayerRemote remotePlayer = PlayersManager.remotePlayer;

					remotePlayer.identify = id;
					remotePlayer.position = Vector3.zero;
					remotePlayer.playerStatus = PlayerStatus.Invalid;
					_remotePlayers.Add(id, remotePlayer);

					remotePlayer.isActive = true;
					isNew = true;
					
					break;
				}
				

			}
		}

		if (PhotonNetwork.player.ID.ToString() != id && _remotePlayers.ContainsKey(id))
		{
			_remotePlayers[id].parameter = parameter;
			
			if (isNew)
			{
				MessageManager.AddMessage("System",string.Format ("Player <{0}> entered the room.", _remotePlayers[id].nickName));
				
				// Example: with a maximum of 10 players the limit is 8, so the master resets play
				// time while the room, counting itself, holds fewer than 8.
				if(PhotonNetwork.isMasterClient && _remotePlayers.Count+1 < ManagerDataKit.GetGameMaxPlayerNum()-2)
				{
					LogicPhotonStream.mInstance.ResetPlayTime();
				}
			}
		}
	}

	public static void OnPlayerNetworkUpdatedSnowBall(string id, string parameter)
	{
		if (PhotonNetwork.player.ID.ToString() != id)
		{
			// Indexes the dictionary directly, so the sender must already have a remote entry.
			_remotePlayers[id].DoMovingObjectSnowBall(parameter);
		}
	}

	public static void OnPlayerNetworkUpdatedShootArrow(string id, string parameter)
	{
		if (PhotonNetwork.player.ID.ToString() != id)
		{
			_remotePlayers[id].DoMovingObjectShootArrow(parameter);
		}
	}

	public static void OnPlayerNetworkUpdatedBeatBack(string senderid,string parameter)
	{
		char[] charSeparators = new char[] { '\t' }; 
		string[] strsplit = parameter.Split(charSeparators);

		// Fields are target ID, x, y, z; y is ignored and only the horizontal push is used.
		Vector3 sendpos = new Vector3(float.Parse(strsplit[1], CultureInfo.InvariantCulture), 0, float.Parse(strsplit[3], CultureInfo.InvariantCulture));

		// Only the client named as target acts; all others ignore the message.
		if(PhotonNetwork.player.ID.ToString()==strsplit[0])
		{
			// Example: position (10.2, 5.2, 3.4) pushed by (1, -0.6) tests block (11, 6, 3); if it
			// is empty the player moves to (11.2, 5.7, 2.8), otherwise it only rises 0.2.
			Vector3 pos = PlayersManager.localPlayer.position + new Vector3(sendpos.x, 0.5f, sendpos.z);
			int tmpos_x = Mathf.RoundToInt (pos.x); // local.x+dest.x
			int tmpos_y = Mathf.RoundToInt (pos.y); // local.y+dest.y
			int tmpos_z = Mathf.RoundToInt (pos.z); // local.z+dest.z
			Vector3i blockpos = new Vector3i(tmpos_x, tmpos_y, tmpos_z);
			
			Debug.Log(PlayersManager.localPlayer.position.ToString());
			if(PlayersManager.localPlayer.mapData.GetBlock(tmpos_x, tmpos_y, tmpos_z).IsEmpty())
			{
				PlayersManager.localPlayer.position = pos;
			}
			else
			{
				PlayersManager.localPlayer.position = PlayersManager.localPlayer.position + new Vector3(0, 0.2f, 0);
			}
			Debug.Log("Be beat back!");
		}
	}
	#endregion

	public static List<PlayerBase> allPlayers
	{
		get{
			// Local player first, then remotes in dictionary order.
			List<PlayerBase> list = new List<PlayerBase>(allPlayersCount);
			list.Add(localPlayer as PlayerBase);

			foreach (KeyValuePair<string, PlayerRemote> pair in _remotePlayers)
			{
				list.Add(pair.Value as PlayerBase);
			}

			return list;
		}
	}

	public static int allPlayersCount
	{
		get{
			return _remotePlayers.Count + 1;
		}
	}
	
	public void ClearData()
	{
		// Resets the static state, which outlives this object.
		_remotePlayers.Clear();

		gPlayersManager = null;
		localPlayer = null;
	}
}
