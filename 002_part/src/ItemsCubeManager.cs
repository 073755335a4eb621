using System.Collections.Generic;
using UnityEngine;

namespace BlockWorld
{
    /// <summary>
    /// Small cubes for the block items that are held or dropped (grass, dirt, wood, clay, stone
    /// bricks), textured from ItemsCubeBuilder's atlas of block_0..block_7.
    /// </summary>
    public static class ItemsCubeManager
    {
        // The atlas tile on each side of an item's cube: +x, -x, +z, -z, top, bottom.
        private static readonly Dictionary<int, ItemsBlockFace> itemFaces = new Dictionary<int, ItemsBlockFace>
        {
            { 2, new ItemsBlockFace(1, 1, 1, 1, 0, 2) },
            { 3, new ItemsBlockFace(2, 2, 2, 2, 2, 2) },
            { 17, new ItemsBlockFace(3, 3, 3, 3, 4, 4) },
            { 82, new ItemsBlockFace(5, 5, 5, 5, 5, 5) },
            { 98, new ItemsBlockFace(6, 6, 6, 6, 6, 6) },
        };

        /// <summary>
        /// A new cube of the item's block, scale units wide and centred on its transform.
        /// </summary>
        public static Transform SpawnItem(int id, int subId, float scale)
        {
            ItemsBlockFace face = itemFaces[id];
            float h = scale / 2f;
            MeshData data = new MeshData();
            AddFace(data, new Vector3(h, 0, 0), new Vector3(0, 0, h), new Vector3(0, h, 0), face.xp);
            AddFace(data, new Vector3(-h, 0, 0), new Vector3(0, 0, -h), new Vector3(0, h, 0), face.xm);
            AddFace(data, new Vector3(0, 0, h), new Vector3(-h, 0, 0), new Vector3(0, h, 0), face.zp);
            AddFace(data, new Vector3(0, 0, -h), new Vector3(h, 0, 0), new Vector3(0, h, 0), face.zm);
            AddFace(data, new Vector3(0, h, 0), new Vector3(h, 0, 0), new Vector3(0, 0, h), face.yp);
            AddFace(data, new Vector3(0, -h, 0), new Vector3(-h, 0, 0), new Vector3(0, 0, h), face.ym);

            Mesh mesh = new Mesh();
            mesh.vertices = data.vertices.ToArray();
            mesh.uv = data.uvs.ToArray();
            mesh.triangles = data.triangles.ToArray();

            Material material = (Material)Resources.Load("Materials/Blocks/ItemsCube", typeof(Material));
            material.mainTexture = ItemsCubeBuilder.mInstance.mTextureAtlas;

            GameObject item = new GameObject("ItemCube");
            item.AddComponent<MeshFilter>().sharedMesh = mesh;
            item.AddComponent<MeshRenderer>().material = material;
            return item.transform;
        }

        public static void UnSpawnItem(Transform item)
        {
            if (item != null)
            {
                Object.Destroy(item.gameObject);
            }
        }

        // One side: its centre, and half of what is right and up on it seen from outside.
        private static void AddFace(MeshData data, Vector3 c, Vector3 r, Vector3 u, int tile)
        {
            Rect uv = ItemsCubeBuilder.mInstance.mAtlasUvs[tile];
            int i = data.vertices.Count;
            data.vertices.Add(c - r - u);
            data.vertices.Add(c - r + u);
            data.vertices.Add(c + r + u);
            data.vertices.Add(c + r - u);
            data.uvs.Add(new Vector2(uv.xMin, uv.yMin));
            data.uvs.Add(new Vector2(uv.xMin, uv.yMax));
            data.uvs.Add(new Vector2(uv.xMax, uv.yMax));
            data.uvs.Add(new Vector2(uv.xMax, uv.yMin));
            data.triangles.AddRange(new int[] { i, i + 1, i + 2, i, i + 2, i + 3 });
        }
    }
}
