/// <summary>
/// What one cell of the map holds: the block's key in the BlockSet (0 is empty air), its light
/// and the way it faces. default(BlockData) is an empty cell.
/// </summary>
public struct BlockData
{
    public int id;
    private int light;
    private BlockDirection direction;

    public BlockData(Block block)
    {
        id = block != null ? block.GetId() : 0;
        light = 0;
        direction = BlockDirection.FRONT;
    }

    public bool IsEmpty() { return id == 0; }

    public void SetLight(int light) { this.light = light; }

    public void SetDirection(BlockDirection direction) { this.direction = direction; }

    public BlockDirection GetDirection() { return direction; }
}
