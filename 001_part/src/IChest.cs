using System.Collections.Generic;

/// <summary>
/// Fills ChestsManager's chest table; MyChest builds it from GameDataKit's chest data.
/// </summary>
public interface IChest
{
    void IRefreshChestsData(ref Dictionary<Vector3i, ChestData> tChestsData);
}
