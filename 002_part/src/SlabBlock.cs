/// <summary>
/// A half-height cube standing on the bottom of its cell.
/// </summary>
public class SlabBlock : CubeBlock
{
    public SlabBlock(string name, int atlas, int id, int light) : base(name, atlas, id, light) { }

    public SlabBlock(string name, int atlas, int id, int data, int light) : base(name, atlas, id, data, light) { }

    protected override float GetHeight() { return 0.5f; }
}
