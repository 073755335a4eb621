/*
 * Places the scene's Player at the world generator's spawn point at height 100, using the 2D
 * point's y as world z. It gives the local player the generated map and reactivates the local
 * player and its weapon camera whenever an Update finds it inactive.
 */
using UnityEngine;

public class PlayerGenerator : MonoBehaviour
{
	public static PlayerGenerator mInstance;
	private GameObject player;


	void Awake()
	{
		mInstance = this;
		player = GameObject.Find("Player");
		player.transform.position = new Vector3(
			WorldGenerator.mInstance.GetPlayerPos().x,
			100,
			WorldGenerator.mInstance.GetPlayerPos().y);
    }
	
	void Start()
	{
		PlayersManager.localPlayer.mapData = WorldGenerator.mInstance.GetMap();
	}
	
	void Update()
	{
		if (!PlayersManager.localPlayer.isActive)
		{
			PlayersManager.localPlayer.isActive = true;
			PlayersManager.localPlayer.weaponCamera.gameObject.SetActive (true);
		}
	}
	
	public void SetPlayerSpawnPosition(Vector3 playerPos)
	{
		player.transform.position = playerPos;
	}
}
