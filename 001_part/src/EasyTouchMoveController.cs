/*
 * Passes touch joystick callbacks to the Player object's input controller and motor. Move writes
 * the stick axes and sets walking, while MoveEnd and Reset zero the axes and clear walking and
 * dashing. Awake looks up the object named "Player", so that object must exist when this component
 * wakes. mInstance is a static handle that is cleared on destroy.
 */
using UnityEngine;

public class EasyTouchMoveController : MonoBehaviour
{
	public static EasyTouchMoveController mInstance;
	private CharacterInputController characterinputcontroller;
	private PlayerLocal playerLocal;
	private float lastDownUpTime;

	private void Awake()
	{
		mInstance = this;
		playerLocal = GameObject.Find("Player").GetComponent<PlayerLocal>();
		characterinputcontroller = GameObject.Find("Player").GetComponent<CharacterInputController>();
	}

	private void OnDestroy()
	{
		mInstance = null;
	}

	public void MoveStart()
	{
	}

	public void Move(Vector2 move)
	{
		characterinputcontroller.joyPositionX = move.x;
		characterinputcontroller.joyPositionY = move.y;
		playerLocal.playerMotor.isWalking = true;
	}

	public void MoveSpeed(Vector2 move)
	{
	}

	public void MoveEnd()
	{
		characterinputcontroller.joyPositionX = 0f;
		characterinputcontroller.joyPositionY = 0f;
		playerLocal.playerMotor.isWalking = false;
		playerLocal.playerMotor.isDashing = false;
	}

	public void ActionDownUp()
	{
		// Dashing is cancelled only when at least 0.25 s has passed since the previous call. For
		// example, calls at 1.0 s and 1.1 s leave dashing unchanged.
		if (Time.time - lastDownUpTime >= 0.25f)
		{
			if (PlayersManager.localPlayer.playerMotor.isDashing)
			{
				PlayersManager.localPlayer.playerMotor.isDashing = false;
			}
		}
		// The timestamp updates on every call, so each gap is measured from the call just before
		// it.
		lastDownUpTime = Time.time;
	}

	public void Reset()
	{
		characterinputcontroller.joyPositionX = 0f;
		characterinputcontroller.joyPositionY = 0f;
		playerLocal.playerMotor.isWalking = false;
		playerLocal.playerMotor.isDashing = false;
	}
}
