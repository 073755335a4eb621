/*
 * Passes sneak button events to the Player object's input controller, using the same down and held
 * flags as the jump button. Each Down also toggles sneaking on the local player, except while the
 * player is in flying mode. The input flags are set whether or not the toggle happens.
 */
using UnityEngine;

public class SneakButton : MonoBehaviour
{
	private CharacterInputController characterinputcontroller;

	private void Awake()
	{
		characterinputcontroller = GameObject.Find("Player").GetComponent<CharacterInputController>();
	}

	public void Down()
	{
		if (!PlayersManager.localPlayer.inFlyingMode)
		{
			// Each branch gives the motor and the biped model the same value, so the model's sneak
			// flag stays equal to the motor's.
			if (PlayersManager.localPlayer.playerMotor.isSneaking)
			{
				PlayersManager.localPlayer.playerMotor.isSneaking = false;
				PlayersManager.localPlayer.playerModel.modelBiped.isSneak = false;
			}
			else
			{
				PlayersManager.localPlayer.playerMotor.isSneaking = true;
				PlayersManager.localPlayer.playerModel.modelBiped.isSneak = true;
			}
		}
		characterinputcontroller.sneakButtonDown = true;
		characterinputcontroller.sneakButton = true;
	}

	public void Up()
	{
		characterinputcontroller.sneakButtonDown = false;
		characterinputcontroller.sneakButton = false;
	}

	public void Press()
	{
		characterinputcontroller.sneakButtonDown = false;
		characterinputcontroller.sneakButton = true;
	}
}
