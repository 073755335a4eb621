/// <summary>
/// The player's job. The chosen job is the Job row of the item table whose id is
/// PlayerInfo.playerJobID.
/// </summary>
public class PlayerJob
{
}
