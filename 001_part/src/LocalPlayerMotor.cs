public class LocalPlayerMotor : PlayerMotorBase
{
	private bool _inFlyingMode;

	public override void InitializeMotor()
	{
		moveSpeed = 4.3f;
	}

	/// <summary>
	/// While flying, CharacterInputController drops gravity and moves the player up and down with
	/// the jump and sneak buttons.
	/// </summary>
	public bool inFlyingMode
	{
		get
		{
			return _inFlyingMode;
		}
		set
		{
			_inFlyingMode = value;
		}
	}
}
