/// <summary>
/// Water or lava: a cube with one tile on every side, drawn with the fluid material.
/// </summary>
public class FluidBlock : Block
{
    private int tile;

    public FluidBlock(string name, int atlas, int id, int light) : base(name, atlas, id, light) { }

    public FluidBlock Face(int tile) { this.tile = tile; return this; }

    protected override int GetTile(int side) { return tile; }
}
