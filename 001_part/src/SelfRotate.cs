using UnityEngine;

public class SelfRotate : MonoBehaviour {

    private float speed = 1f;

	// Use this for initialization
	void Start () {
        // The rotation is a fixed step per frame. vSyncCount 2 halves the frame rate, so the step
        // doubles to keep the same degrees per second.
        switch (QualitySettings.vSyncCount)
        {
            case 1:
                speed = 1f;
                break;
            case 2:
                speed = 2f;
                break;
            default:
                speed = 1f;
                break;
        }
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(Vector3.up * speed);
	}
}
