/// <summary>
/// A full cube with its own tile on each side.
/// </summary>
public class CubeBlock : Block
{
    /// <summary>
    /// Indexed by the side constants FRONT to BOTTOM; a side that is never set keeps tile 0.
    /// </summary>
    private int[] tiles = new int[6];

    public CubeBlock(string name, int atlas, int id, int light) : base(name, atlas, id, light) { }

    public CubeBlock(string name, int atlas, int id, int data, int light) : base(name, atlas, id, data, light) { }

    /// <summary>
    /// Each setter returns this, so all six tiles can be set in one chained expression.
    /// </summary>
    public CubeBlock Front(int tile) { tiles[FRONT] = tile; return this; }

    public CubeBlock Back(int tile) { tiles[BACK] = tile; return this; }

    public CubeBlock Right(int tile) { tiles[RIGHT] = tile; return this; }

    public CubeBlock Left(int tile) { tiles[LEFT] = tile; return this; }

    public CubeBlock Top(int tile) { tiles[TOP] = tile; return this; }

    public CubeBlock Bottom(int tile) { tiles[BOTTOM] = tile; return this; }

    /// <summary>
    /// The base Build has already turned side by the block's direction, so the Front tile ends up
    /// facing that way.
    /// </summary>
    protected override int GetTile(int side) { return tiles[side]; }
}
