/// <summary>
/// A cube with one tile on its four upright sides and its own top and bottom tiles.
/// </summary>
public class CactusBlock : Block
{
    private int side, top, bottom;

    public CactusBlock(string name, int atlas, int id, int light) : base(name, atlas, id, light) { }

    public CactusBlock Side(int tile) { side = tile; return this; }

    public CactusBlock Top(int tile) { top = tile; return this; }

    public CactusBlock Bottom(int tile) { bottom = tile; return this; }

    protected override int GetTile(int s)
    {
        if (s == TOP) { return top; }
        if (s == BOTTOM) { return bottom; }
        return side;
    }
}
