/// <summary>
/// A hit on another player: who was hit (identify) and with which item.
/// </summary>
public struct HitPlayerInfo
{
    public string hitPlayerId;
    public int weaponId;

    public HitPlayerInfo(string hitPlayerId, int weaponId)
    {
        this.hitPlayerId = hitPlayerId;
        this.weaponId = weaponId;
    }
}
