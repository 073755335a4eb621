/*
 * Turns touch gestures into builder input. A touch held for 0.6 s without a drag sets the
 * builder's MouseButtonDown1 flag. A release that was neither a drag nor a long press sets
 * MouseButtonDown0. Move marks the gesture as a drag, and TouchUp clears all gesture flags. When
 * MoveEnd comes within 0.25 s of the previous one, the item in hand is eaten or used as a potion
 * if its id is in one of the listed sets.
 */
using System;
using UnityEngine;

public class TapManager : MonoBehaviour
{
	public static TapManager mInstance;
	private Builder builder;
	private bool isRotate;
	private float lastDownUpTime;
	private bool bremove;
	private bool btouch;
	private DateTime LongTagTime = DateTime.Now;

	private void Awake()
	{
		mInstance = this;
		builder = (Builder)UnityEngine.Object.FindObjectOfType(typeof(Builder));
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
		isRotate = true;
	}

	public void MoveEnd()
	{
		if (Time.time - lastDownUpTime < 0.25f)
		{
			int num = PlayersManager.localPlayer.itemInHandNow;
			if (num == 260 || num == 297 || num == 319 || num == 322 || num == 349)
			{
				PlayersManager.localPlayer.eatfood(num);
			}
			else if (num == 801 || num == 802 || num == 803)
			{
				PlayersManager.localPlayer.usePotion(num);
			}
		}
		lastDownUpTime = Time.time;
	}

	public void TouchStart()
	{
		LongTagTime = DateTime.Now;
		btouch = true;
	}

	private void Update()
	{
		if (btouch && !isRotate && (DateTime.Now - LongTagTime).TotalSeconds >= 0.6f)
		{
			builder.MouseButtonDown1 = true;
			bremove = true;
			// Restarting the timer lets the long press fire again every 0.6 s while the touch is
			// held.
			LongTagTime = DateTime.Now;
		}
	}

	public void TouchUp()
	{
		if (!isRotate && !bremove)
		{
			builder.MouseButtonDown0 = true;
		}
		LongTagTime = DateTime.Now;
		isRotate = false;
		bremove = false;
		btouch = false;
	}

	public void Reset()
	{
		btouch = false;
		isRotate = false;
		bremove = false;
		// The movement controller is reset only if one exists, since its handle is null once it is
		// destroyed.
		if (EasyTouchMoveController.mInstance != null)
		{
			EasyTouchMoveController.mInstance.Reset();
		}
	}

	public void ActionDown()
	{
	}
}
