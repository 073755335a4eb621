/*
 * Passes jump button events to the Player object's CharacterInputController. Down sets both the
 * down flag and the held flag, Press keeps only the held flag, and Up clears both. Press therefore
 * never raises jumpButtonDown.
 */
using UnityEngine;

public class JumpButton : MonoBehaviour
{
	private CharacterInputController characterinputcontroller;

	private void Awake()
	{
		characterinputcontroller = GameObject.Find("Player").GetComponent<CharacterInputController>();
	}

	public void Down()
	{
		characterinputcontroller.jumpButtonDown = true;
		characterinputcontroller.jumpButton = true;
	}

	public void Up()
	{
		characterinputcontroller.jumpButtonDown = false;
		characterinputcontroller.jumpButton = false;
	}

	public void Press()
	{
		characterinputcontroller.jumpButtonDown = false;
		characterinputcontroller.jumpButton = true;
	}
}
