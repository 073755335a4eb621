/// <summary>
/// A thin snow layer on the bottom of its cell.
/// </summary>
public class SnowBlock : CubeBlock
{
    public SnowBlock(string name, int atlas, int id, int light) : base(name, atlas, id, light) { }

    public SnowBlock(string name, int atlas, int id, int data, int light) : base(name, atlas, id, data, light) { }

    protected override float GetHeight() { return 0.125f; }
}
