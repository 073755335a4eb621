/// <summary>
/// A thin snow layer on the bottom of its cell.
/// </summary>
public class SnowBlock : CubeBlock
{
    public SnowBlock(string name, int atlas, int id, int light) : base(name, atlas, id, light) { }

    protected override float GetHeight() { return 0.125f; }
}
