using UnityEngine;

/// <summary>
/// A block type of the voxel world. Its key in the BlockSet is id + 256 × data; atlas is the
/// index of the BlockSet atlas whose material it draws with. Build adds its faces to a chunk mesh.
/// </summary>
public abstract class Block
{
    // Sides in the order FRONT (+z), RIGHT (+x), BACK (-z), LEFT (-x), TOP (+y), BOTTOM (-y).
    protected const int FRONT = 0, RIGHT = 1, BACK = 2, LEFT = 3, TOP = 4, BOTTOM = 5;
    private static readonly Vector3i[] neighbours = { new Vector3i(0, 0, 1), new Vector3i(1, 0, 0), new Vector3i(0, 0, -1), new Vector3i(-1, 0, 0), new Vector3i(0, 1, 0), new Vector3i(0, -1, 0) };
    private static readonly Vector3[] normals = { Vector3.forward, Vector3.right, Vector3.back, Vector3.left, Vector3.up, Vector3.down };
    // What is right and up on each face, seen from outside, so the corners run clockwise.
    private static readonly Vector3[] rights = { Vector3.left, Vector3.forward, Vector3.right, Vector3.back, Vector3.right, Vector3.left };
    private static readonly Vector3[] ups = { Vector3.up, Vector3.up, Vector3.up, Vector3.up, Vector3.forward, Vector3.forward };

    private string name;
    private int atlasId;
    private int id;
    private Atlas atlas;

    public Block(string name, int atlas, int id, int light) : this(name, atlas, id, 0, light) { }

    public Block(string name, int atlas, int id, int data, int light)
    {
        this.name = name;
        this.atlasId = atlas;
        this.id = id + 256 * data;
    }

    public string GetName() { return name; }

    public int GetId() { return id; }

    public int GetAtlasId() { return atlasId; }

    public Block InitBlock(BlockSet blockSet)
    {
        atlas = blockSet.GetAtlas(atlasId);
        return this;
    }

    /// <summary>
    /// The tile drawn on a side of the block turned to FRONT.
    /// </summary>
    protected abstract int GetTile(int side);

    /// <summary>
    /// The height of the block's box; slabs and snow are lower than a full cube.
    /// </summary>
    protected virtual float GetHeight() { return 1f; }

    /// <summary>
    /// Adds one face for each side of the block at pos whose neighbour cell is empty. The four
    /// upright sides turn with the block's direction, so its FRONT tile faces that way.
    /// </summary>
    public virtual void Build(Map map, Vector3i pos, BlockData data, MeshData mesh)
    {
        float height = GetHeight();
        Vector3 center = new Vector3(pos.x, pos.y - 0.5f + height / 2f, pos.z);
        Vector3 half = new Vector3(0.5f, height / 2f, 0.5f);
        int turn = Turn(data.GetDirection());
        for (int face = 0; face < 6; ++face)
        {
            Vector3i n = neighbours[face];
            if (map.GetBlock(pos.x + n.x, pos.y + n.y, pos.z + n.z).IsEmpty())
            {
                int side = face < TOP ? (face - turn + 4) % 4 : face;
                Vector3 c = center + Mul(normals[face], half);
                Vector3 r = Mul(rights[face], half);
                Vector3 u = Mul(ups[face], half);
                AddQuad(mesh, c - r - u, c - r + u, c + r + u, c + r - u, GetTile(side));
            }
        }
    }

    /// <summary>
    /// Adds a quad with its corners bottom-left, top-left, top-right, bottom-right and the tile's
    /// UVs in the same order.
    /// </summary>
    protected void AddQuad(MeshData mesh, Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, int tile)
    {
        int i = mesh.vertices.Count;
        mesh.vertices.Add(v0);
        mesh.vertices.Add(v1);
        mesh.vertices.Add(v2);
        mesh.vertices.Add(v3);
        mesh.uvs.AddRange(atlas.GetUVs(tile));
        mesh.triangles.Add(i);
        mesh.triangles.Add(i + 1);
        mesh.triangles.Add(i + 2);
        mesh.triangles.Add(i);
        mesh.triangles.Add(i + 2);
        mesh.triangles.Add(i + 3);
    }

    private static int Turn(BlockDirection direction)
    {
        switch (direction)
        {
            case BlockDirection.RIGHT: return 1;
            case BlockDirection.BACK: return 2;
            case BlockDirection.LEFT: return 3;
            default: return 0;
        }
    }

    private static Vector3 Mul(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }
}
