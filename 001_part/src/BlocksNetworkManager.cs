/*
 * Relays block placements and removals between Photon clients and applies the ones it receives to
 * the local Map at a throttled rate. AddBlock and RemoveBlock send a tab-joined string of id, x, y
 * and z to every other client. On each receiver, the matching RPC parses that string into a
 * BlockDigInfo and queues it. Update then applies at most one queued change per tick, alternating
 * between the add and remove queues while both hold work.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class BlocksNetworkManager : Photon.MonoBehaviour {
	private Map map;
	/// <summary>
	/// Static, so the RPCs and the static senders share one pair of queues; the RPCs fill them and
	/// only Update drains them.
	/// </summary>
	static Queue<BlockDigInfo> BlocksToAdd = new Queue<BlockDigInfo>();
	static Queue<BlockDigInfo> BlocksToRemove = new Queue<BlockDigInfo>();
	/// <summary>
	/// Assigned in Start; AddBlock and RemoveBlock need it set before they are called.
	/// </summary>
	static PhotonView networkView;
	/// <summary>
	/// 0.2 * 2 / 3, about 0.133 seconds between applied block changes.
	/// </summary>
	static float BlockCheckTimer = 0.2f*2/3;
	float BlockCheckTime = 0;
	bool LastAddblock = false;

	void Awake () {
		map = (Map)FindObjectOfType(typeof(Map));
	}
	
	// Use this for initialization
	void Start () {
		networkView=photonView;

	}
	
	// Update is called once per frame
	void Update () {
		if(map == null) {
			map = (Map)FindObjectOfType(typeof(Map));
		}
		
		BlockCheckTime += Time.deltaTime;
		if(BlockCheckTime>BlockCheckTimer) {
			BlockCheckTime = 0;

			// Example with two adds and one remove queued: the first tick adds and sets the flag,
			// the second removes and clears it, and the third adds because nothing is left to
			// remove.
			if(LastAddblock==false)
			{
				if (BlocksToRemove.Count>0)
				{
					LastAddblock=true;
				}
				else LastAddblock=false;

				if (BlocksToAdd.Count>0)
				{
					BlockDigInfo blockDig = BlocksToAdd.Dequeue();
					int block=blockDig.id;
					Vector3i pos= blockDig.pos;
					Block b = map.GetBlockSet().GetBlock(block);
					BlockData data = new BlockData(b);
					map.SetBlockAndRecompute(data, pos);

				}
			}
			else
			{
				if (BlocksToAdd.Count>0)
				{
					LastAddblock=false;
				}
				else LastAddblock=true;

				if (BlocksToRemove.Count>0)
				{
					BlockDigInfo blockDig = BlocksToRemove.Dequeue();
					Vector3i pos= blockDig.pos;
					map.SetBlockAndRecompute(new BlockData(), pos);
				}
			}
		}
		
	}

	[PunRPC]
	public void MsgAddBlock(string parameter)
	{
		char[] charSeparators = new char[] { '\t' };
		string[] strsplit = parameter.Split(charSeparators);
		
		int block=int.Parse(strsplit[0]);
		
		Vector3i pos = new Vector3i(int.Parse(strsplit[1]),
		                            int.Parse(strsplit[2]),
		                           int.Parse(strsplit[3]));

		BlockDigInfo blockDig = new BlockDigInfo();
		blockDig.id = block;
		blockDig.pos = pos;
		BlocksToAdd.Enqueue(blockDig);
	}

	[PunRPC]
	public void MsgRemoveBlock(string parameter)
	{
		char[] charSeparators = new char[] { '\t' };
		string[] strsplit = parameter.Split(charSeparators);
		
		int block=int.Parse(strsplit[0]);
		
		Vector3i pos = new Vector3i(int.Parse(strsplit[1]),
		                            int.Parse(strsplit[2]),
		                            int.Parse(strsplit[3]));

		BlockDigInfo blockDig = new BlockDigInfo();
		blockDig.id = block;
		blockDig.pos = pos;
		BlocksToRemove.Enqueue(blockDig);
	}

	public static void AddBlock(BlockDigInfo blockdig)
	{
		StringBuilder tmpsb = new StringBuilder();
		// The trailing tab leaves an empty last field after Split; the receiver reads only fields
		// 0 to 3.
		tmpsb.AppendFormat("{0}\t{1}\t{2}\t{3}\t", blockdig.id, blockdig.pos.x, blockdig.pos.y, blockdig.pos.z);
		networkView.RPC("MsgAddBlock", PhotonTargets.Others, tmpsb.ToString());
	}
	
	public static void RemoveBlock(BlockDigInfo blockdig)
	{
		StringBuilder tmpsb = new StringBuilder();
		tmpsb.AppendFormat("{0}\t{1}\t{2}\t{3}\t", blockdig.id, blockdig.pos.x, blockdig.pos.y, blockdig.pos.z);
		networkView.RPC("MsgRemoveBlock", PhotonTargets.Others, tmpsb.ToString());
	}
}
