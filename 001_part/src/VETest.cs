/*
 * A coroutine swaps in a fresh Map, waits until WorldGenerator reports full progress, then loads
 * the MiniDemoMap level through Photon. OnGUI buttons add items to the bag, post a chat line and
 * apply a hit.
 */
using UnityEngine;
using System.Collections;

public class VETest : MonoBehaviour {
	
	public VETest ()
	{
		
	}

	public IEnumerator WWLoadMap(string mapname)
	{
		GameObject oldMap = GameObject.FindWithTag ("Map");
		if (oldMap != null) {
			DestroyImmediate (oldMap);
		}
		WorldConfigure.MapName = mapname;
		GameObject MapPrefab = (GameObject)Resources.Load("Prefab/Map");
		GameObject GoMap = (GameObject)Instantiate(MapPrefab);
		GoMap.name="Map";
		// Kept alive across the level load that ends the coroutine.
		DontDestroyOnLoad(GoMap);
		// After this, progress is polled every 0.1 seconds until it reaches 100, and the level
		// loads 0.6 seconds later.
		yield return new WaitForSeconds(0.2f);
		int loadProcess = WorldGenerator.GetLoadMapProcess ();
		while (loadProcess < 100) {
			loadProcess=WorldGenerator.GetLoadMapProcess();
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.6f);
		PhotonNetwork.LoadLevel("MiniDemoMap");


	}
	void CreateMap(string mapname){
		StartCoroutine ("WWLoadMap",mapname);
	}
	void OnGUI(){
		if (GUI.Button (new Rect (0, 0, 100, 100), "add skill 352")) {
			UIDataKit.AddItemToBag(new Item(352,0,1,-1000));
		}
		if (GUI.Button (new Rect (0, 100, 100, 100), "add skill 353")) {
			UIDataKit.AddItemToBag(new Item(353,0,1,-1000));
		}
		if (GUI.Button (new Rect (0, 200, 100, 100), "add skill 439")) {
			UIDataKit.AddItemToBag(new Item(439,0,1,-1000));
		}
		if (GUI.Button (new Rect (0, 300, 100, 100), "add message")) {
			UIMessageManager.mInstance.AddOneLocalChatMessage("System^  seconds after entering the game ");
		}
		if (GUI.Button (new Rect (0, 400, 100, 100), "attack")) {
			PlayerInfoManager._instance.mPlayerInfo.BeHitByPlayer(string.Empty,3000);
		}

	}
}
