/// <summary>
/// A block placed (id) or dug out at pos, as sent between players.
/// </summary>
public struct BlockDigInfo
{
    public int id;
    public Vector3i pos;
}

/// <summary>
/// The side a placed block faces.
/// </summary>
public enum BlockDirection
{
    LEFT,
    RIGHT,
    FRONT,
    BACK,
}
