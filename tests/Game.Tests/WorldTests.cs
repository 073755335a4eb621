using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : TestScene
{
    // Places the world the way the boot and the lobby do, and runs frames until it has loaded.
    private static Map LoadWorld(string mapName, List<int> process = null)
    {
        WorldConfigure.MapName = mapName;
        GameObject goMap = (GameObject)Object.Instantiate(Resources.Load("Prefab/Map"));
        // Stops after 1000 frames even if the load never finishes, so a stuck load fails on the
        // asserts instead of hanging; progress is recorded after each frame, including the final
        // 100.
        for (int i = 0; i < 1000 && WorldGenerator.GetLoadMapProcess() < 100; ++i)
        {
            StandIn.Step();
            if (process != null) { process.Add(WorldGenerator.GetLoadMapProcess()); }
        }
        return goMap.GetComponent<Map>();
    }

    private static int FaceCount(Map map)
    {
        // Each face is a quad of four vertices, so 40 vertices count as 10 faces; sharedMesh reads
        // the meshes without making copies.
        return map.GetComponentsInChildren<MeshFilter>().Sum(f => f.sharedMesh.vertices.Length) / 4;
    }

    [Fact]
    public void AWorldLoadsFromItsFileOverFramesAndRegistersItsChestsAgainOnReload()
    {
        List<int> process = new List<int>();
        Map map = LoadWorld("DreamLords", process);

        // More than two samples, starting below 100, never decreasing and ending at 100, show that
        // the world loads over several frames.
        Assert.True(process.Count > 2);
        Assert.True(process[0] < 100);
        Assert.Equal(process.OrderBy(p => p), process);
        Assert.Equal(100, process.Last());
        Assert.Equal("DreamLords", WorldGenerator.mapName);
        Assert.Same(map, WorldGenerator.mInstance.GetMap());

        Assert.Equal(7, map.GetBlock(0, 0, 0).id);
        Assert.Equal(1, map.GetBlock(31, 2, 31).id);
        Assert.Equal(2, map.GetBlock(20, 4, 20).id);
        Assert.Equal(9, map.GetBlock(12, 4, 12).id);
        Assert.Equal(98, map.GetBlock(4, 6, 5).id);
        Assert.True(map.GetBlock(7, 6, 7).IsEmpty());
        Assert.True(map.GetBlock(20, 5, 20).IsEmpty());
        // (-1, 4, 0) lies outside the map and reads as an empty block.
        Assert.True(map.GetBlock(-1, 4, 0).IsEmpty());
        // The chest cell (7, 5, 8) holds 54, the id the block set names Chest.
        Assert.Equal(54, map.GetBlock(new Vector3i(7, 5, 8)).id);
        Assert.True(FaceCount(map) > 0);

        List<Vector3i> chests = new List<Vector3i> { new Vector3i(7, 5, 8), new Vector3i(27, 5, 16) };
        List<Vector3i> randomChests = new List<Vector3i> { new Vector3i(16, 5, 27), new Vector3i(3, 5, 3) };
        Assert.Equal(chests, RegisterChest.ChestsPositionList);
        Assert.Equal(randomChests, RegisterChest.ChestsRandomPositionList);

        // A round moves the random chests into the main list; the next round loads them afresh.
        RegisterChest.ChestsPositionList.AddRange(RegisterChest.ChestsRandomPositionList);
        RegisterChest.ChestsRandomPositionList.Clear();
        // Emptying the chest cell lets the reload show that the block comes back from the file.
        map.SetBlockAndRecompute(default(BlockData), new Vector3i(7, 5, 8));
        UILabel label = new GameObject("Label").AddComponent<UILabel>();
        new GameObject("MapManager").AddComponent<MapManager>();
        // LoadMapNewRound clears the chest list and drops progress below 100 at once; the label
        // shows progress only after the first frame.
        MapManager.mInstance.LoadMapNewRound(label);
        Assert.Empty(RegisterChest.ChestsPositionList);
        Assert.True(WorldGenerator.GetLoadMapProcess() < 100);
        StandIn.Step();
        Assert.StartsWith("Loading...[", label.text);
        // 200 frames finish the load, and both chest lists hold the file's positions again, in the
        // same order.
        StandIn.Run(200);

        Assert.Equal("Loading...[100%]", label.text);
        Assert.Equal(54, map.GetBlock(7, 5, 8).id);
        Assert.Equal(chests, RegisterChest.ChestsPositionList);
        Assert.Equal(randomChests, RegisterChest.ChestsRandomPositionList);
    }

    [Fact]
    public void SetBlockAndRecomputeChangesTheCellAndTheFacesAroundIt()
    {
        Map map = LoadWorld("DreamLords");
        int faces = FaceCount(map);
        // Id 1 is Stone in the block set, as ABlockSetBuiltAfterLoadResourceFindsBlocksById
        // checks.
        Block stone = map.GetBlockSet().GetBlock(1);

        // On the grass: five new faces, and the grass top under it goes.
        map.SetBlockAndRecompute(new BlockData(stone), new Vector3i(20, 5, 20));
        Assert.Equal(1, map.GetBlock(20, 5, 20).id);
        // Five faces added minus the one grass top removed gives 4 more.
        Assert.Equal(faces + 4, FaceCount(map));
        Rect stoneTile = LoadResource._tileRects[LoadResource._textureNameToIntPos["stone"]];
        // (19.5, 5.5, 19.5) is a corner of cell (20, 5, 20), since cells are centred on whole
        // coordinates; its UV must be one of the four corners of the stone tile rect.
        MeshFilter opaque = map.GetComponentsInChildren<MeshFilter>().First(f => f.sharedMesh.vertices.Contains(new Vector3(19.5f, 5.5f, 19.5f)));
        int corner = System.Array.IndexOf(opaque.sharedMesh.vertices, new Vector3(19.5f, 5.5f, 19.5f));
        Assert.Contains(opaque.sharedMesh.uv[corner], new[] { new Vector2(stoneTile.xMin, stoneTile.yMin), new Vector2(stoneTile.xMin, stoneTile.yMax), new Vector2(stoneTile.xMax, stoneTile.yMax), new Vector2(stoneTile.xMax, stoneTile.yMin) });

        // Emptying the cell again brings back exactly the original face count.
        map.SetBlockAndRecompute(default(BlockData), new Vector3i(20, 5, 20));
        Assert.True(map.GetBlock(20, 5, 20).IsEmpty());
        Assert.Equal(faces, FaceCount(map));

        // A hole at a chunk's edge opens a face of the block across the border, in the other chunk.
        map.SetBlockAndRecompute(default(BlockData), new Vector3i(15, 4, 20));
        // FaceCount sums over every chunk, so the check includes the face opened in the
        // neighbouring chunk.
        Assert.Equal(faces + 4, FaceCount(map));
    }

    [Fact]
    public void MapRayIntersectionFindsTheFirstNonEmptyCellWithinRange()
    {
        Map map = LoadWorld("DreamLords");

        // Casts straight down from y = 10 over column (20, 20); the grass top of (20, 4, 20) is at
        // y = 4.5.
        Ray down = new Ray(new Vector3(20f, 10f, 20.3f), Vector3.down);
        Vector3? hit = MapRayIntersection.Intersection(map, down, 20);
        Assert.NotNull(hit);
        Assert.Equal(4.5f, hit.Value.y, 3);
        // Stepping 0.01 past the hit along the ray lands inside the hit cell, which rounds to (20,
        // 4, 20).
        Vector3 cell = hit.Value + down.direction * 0.01f;
        Assert.Equal(new Vector3i(20, 4, 20), new Vector3i(Mathf.RoundToInt(cell.x), Mathf.RoundToInt(cell.y), Mathf.RoundToInt(cell.z)));

        Ray toWall = new Ray(new Vector3(1f, 6f, 6.2f), new Vector3(1f, 0f, 0.2f));
        hit = MapRayIntersection.Intersection(map, toWall, 20);
        Assert.NotNull(hit);
        // The wall ray stops at x = 3.5, the near face of the cells at x = 4.
        Assert.Equal(3.5f, hit.Value.x, 3);

        // A range of 5 from y = 10 ends at y = 5, short of 4.5, and the upward ray meets nothing,
        // so both return null.
        Assert.Null(MapRayIntersection.Intersection(map, down, 5));
        Assert.Null(MapRayIntersection.Intersection(map, new Ray(new Vector3(20f, 10f, 20f), Vector3.up), 20));
    }

    [Fact]
    public void ABlockSetBuiltAfterLoadResourceFindsBlocksById()
    {
        // Load fills the texture tables that the BlockSet constructor reads, so it has to come
        // first.
        LoadResource.Load();
        BlockSet blockSet = new BlockSet();

        Assert.Equal(172, LoadResource._textureNameToIntPos.Count);
        Assert.Equal(3, blockSet.GetAtlases().Length);
        Assert.Equal("Stone", blockSet.GetBlock(1).GetName());
        Assert.Equal("Chest", blockSet.GetBlock(54).GetName());
        Assert.Equal("Dirt (No Grass)", blockSet.GetBlock(259).GetName());
        // A BlockData made from block 259 keeps the id 259.
        Assert.Equal(259, new BlockData(blockSet.GetBlock(259)).id);
    }

    [Fact]
    public void EveryBlockOfTheSetIsFoundAgainByTheIdItsCellsKeep()
    {
        LoadResource.Load();
        BlockSet blockSet = new BlockSet();

        // Among them the coloured wool and clay, the double wood slabs, the sticky piston, the cobweb, the command block.
        Assert.All(blockSet.GetBlocks(), b => Assert.Same(b, blockSet.GetBlock(new BlockData(b).id)));
        Assert.IsType<SlabBlock>(blockSet.GetBlock(1324));
    }

    [Fact]
    public void AnUnspawnedItemModelIsReusedAndItsFaceNormalsPointOutward()
    {
        // Item data is set up before the manager is created and the sword is spawned.
        GameDataKit.InitData();
        Transform manager = new GameObject("ItemsManager").AddComponent<ItemsManager>().transform;
        int models = manager.childCount;
        Transform sword = ItemsManager.SpawnItem(276, 0, 1f);
        Mesh mesh = sword.GetComponent<MeshFilter>().sharedMesh;
        Vector3[] v = mesh.vertices, n = mesh.normals;
        int[] t = mesh.triangles;
        // Front faces wind clockwise, so Cross(b - a, c - a) points out of them.
        for (int i = 0; i < t.Length; i += 3)
            Assert.True(Vector3.Dot(Vector3.Cross(v[t[i + 1]] - v[t[i]], v[t[i + 2]] - v[t[i]]), n[t[i]]) > 0f);

        // UnSpawnItem returns the model to the pool: the next spawn of the same id gives back the
        // same Transform, and the manager ends up with as many children as it had right after it
        // was created.
        ItemsManager.UnSpawnItem(sword);
        Assert.Same(sword, ItemsManager.SpawnItem(276, 0, 1f));
        Assert.Equal(models, manager.childCount);
    }
}
