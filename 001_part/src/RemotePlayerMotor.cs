/*
 * Movement speeds for a remote player: 4.3 at start, 10 while dashing and 3 while sneaking;
 * clearing either mode sets 6, not 4.3, and setting an unchanged value does nothing.
 */
using UnityEngine;

public class RemotePlayerMotor : PlayerMotorBase
{
	public override void InitializeMotor()
	{
		moveSpeed = 4.3f;
	}

	public override bool isDashing{
		get{
			return base.isDashing;
		}
		set{
			if(base.isDashing != value)
			{
				base.isDashing = value;
				moveSpeed = value?10.0f : 6.0f;
			}
		}
	}
	
	public override bool isSneaking{
		get{
			return base.isSneaking;
		}
		set{
			if(isSneaking != value){
				base.isSneaking = value;
				moveSpeed = value? 3.0f:6.0f;
			}
		}
	}
}
