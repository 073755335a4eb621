/*
 * Draws a plant as two upright quads crossing on the cell's diagonals, both using the tile set
 * through Face.
 */
using UnityEngine;

/// <summary>
/// A plant: two upright quads crossing on the cell's diagonals, both with the same tile.
/// </summary>
public class CrossBlock : Block
{
    private int tile;

    public CrossBlock(string name, int atlas, int id, int light) : base(name, atlas, id, light) { }

    public CrossBlock(string name, int atlas, int id, int data, int light) : base(name, atlas, id, data, light) { }

    public CrossBlock Face(int tile) { this.tile = tile; return this; }

    protected override int GetTile(int side) { return tile; }

    /// <summary>
    /// Unlike the base Build, adds both quads whatever the neighbour cells hold, and ignores the
    /// block's direction.
    /// </summary>
    public override void Build(Map map, Vector3i pos, BlockData data, MeshData mesh)
    {
        float x = pos.x, y = pos.y, z = pos.z;
        // This quad runs from the corner at (-0.5, -0.5) in x and z to (+0.5, +0.5); the next one
        // runs from (-0.5, +0.5) to (+0.5, -0.5).
        AddQuad(mesh, new Vector3(x - 0.5f, y - 0.5f, z - 0.5f), new Vector3(x - 0.5f, y + 0.5f, z - 0.5f), new Vector3(x + 0.5f, y + 0.5f, z + 0.5f), new Vector3(x + 0.5f, y - 0.5f, z + 0.5f), tile);
        AddQuad(mesh, new Vector3(x - 0.5f, y - 0.5f, z + 0.5f), new Vector3(x - 0.5f, y + 0.5f, z + 0.5f), new Vector3(x + 0.5f, y + 0.5f, z - 0.5f), new Vector3(x + 0.5f, y - 0.5f, z - 0.5f), tile);
    }
}
