/*
 * Component holding a target frame rate of 30, with an empty Awake.
 */
using UnityEngine;

public class UpdateFrame : MonoBehaviour {

	private int targetFrameRate = 30;

	void Awake ()
	{
	}
}
