/// <summary>
/// A see-through cube with one tile on every side, drawn alpha-tested.
/// </summary>
public class GlassBlock : Block
{
    private int tile;

    public GlassBlock(string name, int atlas, int id, int light) : base(name, atlas, id, light) { }

    public GlassBlock(string name, int atlas, int id, int data, int light) : base(name, atlas, id, data, light) { }

    public GlassBlock Face(int tile) { this.tile = tile; return this; }

    protected override int GetTile(int side) { return tile; }
}
