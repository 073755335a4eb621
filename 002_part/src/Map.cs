using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The voxel world: cells stored in chunks of 16 × 16 × 16, cell (x, y, z) being the unit box
/// centred on that point. Each chunk has one mesh child per atlas, holding a face for each side
/// of a block that meets an empty cell.
/// </summary>
[AddComponentMenu("VoxelEngine/Map")]
public class Map : MonoBehaviour
{
    private const int CHUNK_BITS = 4;
    private const int CHUNK_SIZE = 1 << CHUNK_BITS;
    private const int CHUNK_MASK = CHUNK_SIZE - 1;

    private class Chunk
    {
        public BlockData[] blocks = new BlockData[CHUNK_SIZE * CHUNK_SIZE * CHUNK_SIZE];
        public MeshFilter[] meshes;
    }

    private BlockSet blockSet;
    private Dictionary<Vector3i, Chunk> chunks = new Dictionary<Vector3i, Chunk>();

    void Awake()
    {
        LoadResource.Load();
        blockSet = new BlockSet();
    }

    public BlockSet GetBlockSet() { return blockSet; }

    public BlockData GetBlock(int x, int y, int z)
    {
        Chunk chunk;
        if (!chunks.TryGetValue(ChunkOf(x, y, z), out chunk))
        {
            return default(BlockData);
        }
        return chunk.blocks[Index(x, y, z)];
    }

    public BlockData GetBlock(Vector3i pos) { return GetBlock(pos.x, pos.y, pos.z); }

    /// <summary>
    /// Sets a cell without touching the meshes; the world generator builds them afterwards.
    /// </summary>
    public void SetBlock(BlockData block, Vector3i pos)
    {
        Vector3i chunkPos = ChunkOf(pos.x, pos.y, pos.z);
        Chunk chunk;
        if (!chunks.TryGetValue(chunkPos, out chunk))
        {
            if (block.IsEmpty())
            {
                return;
            }
            chunk = new Chunk();
            chunks.Add(chunkPos, chunk);
        }
        chunk.blocks[Index(pos.x, pos.y, pos.z)] = block;
    }

    /// <summary>
    /// Sets a cell and rebuilds its chunk's meshes, and those of a neighbouring chunk whose
    /// border it lies on.
    /// </summary>
    public void SetBlockAndRecompute(BlockData block, Vector3i pos)
    {
        SetBlock(block, pos);
        Vector3i own = ChunkOf(pos.x, pos.y, pos.z);
        BuildChunk(own);
        for (int s = -1; s <= 1; s += 2)
        {
            foreach (Vector3i other in new Vector3i[] { ChunkOf(pos.x + s, pos.y, pos.z), ChunkOf(pos.x, pos.y + s, pos.z), ChunkOf(pos.x, pos.y, pos.z + s) })
            {
                if (!other.Equals(own))
                {
                    BuildChunk(other);
                }
            }
        }
    }

    public List<Vector3i> GetChunkPositions() { return new List<Vector3i>(chunks.Keys); }

    /// <summary>
    /// Rebuilds the meshes of one chunk from its cells.
    /// </summary>
    public void BuildChunk(Vector3i chunkPos)
    {
        Chunk chunk;
        if (!chunks.TryGetValue(chunkPos, out chunk))
        {
            return;
        }
        MeshData[] meshData = new MeshData[blockSet.GetAtlases().Length];
        for (int i = 0; i < meshData.Length; ++i)
        {
            meshData[i] = new MeshData();
        }
        for (int i = 0; i < chunk.blocks.Length; ++i)
        {
            BlockData data = chunk.blocks[i];
            Block block = data.IsEmpty() ? null : blockSet.GetBlock(data.id);
            if (block != null)
            {
                Vector3i pos = new Vector3i((chunkPos.x << CHUNK_BITS) + (i & CHUNK_MASK), (chunkPos.y << CHUNK_BITS) + ((i >> CHUNK_BITS) & CHUNK_MASK), (chunkPos.z << CHUNK_BITS) + (i >> (2 * CHUNK_BITS)));
                block.Build(this, pos, data, meshData[block.GetAtlasId()]);
            }
        }
        if (chunk.meshes == null)
        {
            chunk.meshes = new MeshFilter[meshData.Length];
            for (int i = 0; i < meshData.Length; ++i)
            {
                Transform part = new GameObject("Chunk " + chunkPos.x + "," + chunkPos.y + "," + chunkPos.z + " " + i).transform;
                part.parent = transform;
                part.localPosition = Vector3.zero;
                part.localRotation = Quaternion.identity;
                part.localScale = Vector3.one;
                chunk.meshes[i] = part.gameObject.AddComponent<MeshFilter>();
                chunk.meshes[i].sharedMesh = new Mesh();
                part.gameObject.AddComponent<MeshRenderer>().material = blockSet.GetAtlas(i).GetMaterial();
            }
        }
        for (int i = 0; i < meshData.Length; ++i)
        {
            Mesh mesh = chunk.meshes[i].sharedMesh;
            mesh.Clear();
            mesh.vertices = meshData[i].vertices.ToArray();
            mesh.uv = meshData[i].uvs.ToArray();
            mesh.triangles = meshData[i].triangles.ToArray();
        }
    }

    /// <summary>
    /// Empties the world and removes its meshes.
    /// </summary>
    public void ClearMap()
    {
        foreach (Chunk chunk in chunks.Values)
        {
            if (chunk.meshes != null)
            {
                foreach (MeshFilter mesh in chunk.meshes)
                {
                    DestroyImmediate(mesh.gameObject);
                }
            }
        }
        chunks.Clear();
    }

    private static Vector3i ChunkOf(int x, int y, int z)
    {
        return new Vector3i(x >> CHUNK_BITS, y >> CHUNK_BITS, z >> CHUNK_BITS);
    }

    private static int Index(int x, int y, int z)
    {
        return (x & CHUNK_MASK) + ((y & CHUNK_MASK) << CHUNK_BITS) + ((z & CHUNK_MASK) << (2 * CHUNK_BITS));
    }
}
