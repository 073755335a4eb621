using UnityEngine;
using System.Collections;

/// <summary>
/// Loads the world chosen in the lobby (WorldConfigure.MapName) from Prefab/Map, shows its
/// progress, then enters the Game scene; the manager and the world are kept into the Game.
/// </summary>
public class MapManager : MonoBehaviour {
	public static MapManager mInstance;

	void Awake() {
		if (mInstance != null && mInstance != this) {
			Destroy(gameObject);
			return;
		}
		mInstance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void LoadMap(UILabel loadingLabel) {
		StartCoroutine(WWLoadMap(loadingLabel));
	}

	/// <summary>
	/// Loads the same world again into the map for the next round.
	/// </summary>
	public void LoadMapNewRound(UILabel loadingLabel) {
		WorldGenerator.mInstance.LoadWorld();
		StartCoroutine(WWLoadMapNewRound(loadingLabel));
	}

	public void DestoryMap() {
		GameObject oldMap = GameObject.FindWithTag("Map");
		if (oldMap != null) {
			DestroyImmediate(oldMap);
		}
	}

	public void DestoryManager() {
		Destroy(gameObject);
	}

	void OnDestroy() {
		if (mInstance == this) {
			mInstance = null;
		}
	}

	private IEnumerator WWLoadMap(UILabel loadingLabel) {
		DestoryMap();
		// The home background world would otherwise be the Map that the game finds.
		GameObject oldHome = GameObject.FindWithTag("Home");
		if (oldHome != null) {
			DestroyImmediate(oldHome);
		}

		GameObject MapPrefab = (GameObject)Resources.Load("Prefab/Map");
		GameObject GoMap = (GameObject)Instantiate(MapPrefab);
		GoMap.name = "Map";
		DontDestroyOnLoad(GoMap);

		yield return ShowLoadProcess(loadingLabel);

		PhotonNetwork.LoadLevel("Game");
	}

	// Once loaded, the waiting screen of the first entry comes back, with the Start button.
	private IEnumerator WWLoadMapNewRound(UILabel loadingLabel) {
		yield return ShowLoadProcess(loadingLabel);
		UIGameDirector.mInstance.ToRootView();
		UIGameDirector.mInstance.startBtnObj.SetActive(true);
	}

	private IEnumerator ShowLoadProcess(UILabel loadingLabel) {
		int loadProcess = WorldGenerator.GetLoadMapProcess();
		while (loadProcess < 100) {
			loadingLabel.text = "Loading...[" + loadProcess + "%]";
			yield return null;
			loadProcess = WorldGenerator.GetLoadMapProcess();
		}
		loadingLabel.text = "Loading...[100%]";
	}
}
