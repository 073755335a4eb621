/*
 * Runs a loading step. It replaces any Map- or Home-tagged objects with a fresh Home prefab, waits
 * until WorldGenerator reports 100, then loads the Home scene. Awake starts this coroutine, and
 * Start creates a SceneFadeInOut from the prefab if none exists before calling Init.
 */
using UnityEngine;
using System.Collections;

public class UIPreHomeDirector : MonoBehaviour {
	public static UIPreHomeDirector mInstance;

	public GameObject sceneFadeInOutPrefab;

	void OnDestroy()
	{
		if( mInstance != null ){
			mInstance = null;
		}
	}
	
	void Awake() {
		if ( mInstance == null ){
			mInstance = this ;
		}

		LoadHomeMap();
	}

	// Use this for initialization
	void Start () {
		if( SceneFadeInOut.mInstance == null ){
			GameObject goSceneFadeInOut = (GameObject)Instantiate(sceneFadeInOutPrefab);
		}

		SceneFadeInOut.mInstance.Init();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public IEnumerator WWLoadHomeMap() {

		GameObject oldMap = GameObject.FindWithTag("Map");
		if(oldMap != null) {
			// DestroyImmediate removes the old objects within this frame, before the new Home is
			// spawned.
			DestroyImmediate(oldMap);
		}

		GameObject oldHome = GameObject.FindWithTag("Home");
		if(oldHome != null) {
			DestroyImmediate(oldHome);
		}

		GameObject MapPrefab = (GameObject)Resources.Load("Prefab/Home");
		GameObject GoMap = (GameObject)Instantiate(MapPrefab);
		GoMap.name = "Home";
		GoMap.transform.position = new Vector3(-16f, -15f, 0f);
		// Kept alive so the spawned Home survives the LoadScene call at the end.
		DontDestroyOnLoad (GoMap);

		yield return new WaitForSeconds(0.2f);

		int loadProcess = WorldGenerator.GetLoadMapProcess();
		// Polls every 0.1 s with no time limit, so the coroutine waits for as long as progress
		// stays below 100.
		while(loadProcess < 100){
			loadProcess = WorldGenerator.GetLoadMapProcess();
			yield return new WaitForSeconds(.1f);
		}
		
		yield return new WaitForSeconds(0.6f);

		UnityEngine.SceneManagement.SceneManager.LoadScene("Home");
	}

	void LoadHomeMap() {
		// Started by string name, so renaming WWLoadHomeMap means changing this string too.
		StartCoroutine ("WWLoadHomeMap");
	}

}
