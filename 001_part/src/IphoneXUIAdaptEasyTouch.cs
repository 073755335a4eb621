/*
 * When isNeedAdapt is true, Start moves the anchor offsets of the joystick, jump button and sneak
 * button by 15 units on both axes. This happens once, at start-up.
 */
using UnityEngine;

public class IphoneXUIAdaptEasyTouch : MonoBehaviour
{
	public ETCDPad joystick;

	public ETCButton jumpButton;

	public ETCButton sneakButton;

	private bool isNeedAdapt;

	private void Start()
	{
		if (isNeedAdapt)
		{
			joystick.anchorOffet += new Vector2(15f, 15f);
			jumpButton.anchorOffet += new Vector2(15f, 15f);
			sneakButton.anchorOffet += new Vector2(15f, 15f);
		}
	}

	private void Update()
	{
	}
}
