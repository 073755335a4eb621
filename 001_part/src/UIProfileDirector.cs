/*
 * Only stores the first instance in mInstance and clears that reference when destroyed.
 */
using UnityEngine;

public class UIProfileDirector : MonoBehaviour {
	public static UIProfileDirector mInstance;

	void OnDestroy()
	{
		if( mInstance != null ){
			mInstance = null;
		}
	}
	
	void Awake () {
		if(mInstance == null) {
			mInstance = this;
		}
	}
	
	void Start () {
	}

	void Update () {
	}
}
