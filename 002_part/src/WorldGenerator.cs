using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills the Map on the same object from a world file, Resources/Worlds/&lt;name&gt;.txt, over
/// several frames. The object tagged "Home" loads the "Home" world, any other the map chosen in
/// the lobby. Each line of the file is a box of one block: "id x1 y1 z1 x2 y2 z2", corners
/// included, a later box overwriting an earlier one (id 0 is air); a chest line (block 54) may
/// end in "random". Lines starting with '#' are comments.
/// </summary>
[AddComponentMenu("VoxelEngine/WorldGenerator")]
public class WorldGenerator : MonoBehaviour
{
    public static WorldGenerator mInstance;

    private const int CHEST = 54;
    private static int loadMapProcess = 0;
    private Map map;
    private Vector3 playerPos;

    /// <summary>
    /// The map chosen in the lobby: the same value as WorldConfigure.MapName.
    /// </summary>
    public static string mapName
    {
        get { return WorldConfigure.MapName; }
    }

    /// <summary>
    /// How far the last world started has loaded, 0 to 100.
    /// </summary>
    public static int GetLoadMapProcess() { return loadMapProcess; }

    public Map GetMap() { return map; }

    /// <summary>
    /// Above the middle of the loaded world.
    /// </summary>
    public Vector3 GetPlayerPos() { return playerPos; }

    void Awake()
    {
        mInstance = this;
        map = GetComponent<Map>();
        loadMapProcess = 0;
    }

    void Start()
    {
        LoadWorld();
    }

    /// <summary>
    /// Empties the map and the chest lists and loads the world again.
    /// </summary>
    public void LoadWorld()
    {
        StopAllCoroutines();
        loadMapProcess = 0;
        RegisterChest.ChestsPositionList.Clear();
        RegisterChest.ChestsRandomPositionList.Clear();
        map.ClearMap();
        StartCoroutine(Generate(gameObject.tag == "Home" ? "Home" : mapName));
    }

    private IEnumerator Generate(string worldName)
    {
        TextAsset world = (TextAsset)Resources.Load("Worlds/" + worldName, typeof(TextAsset));
        string[] lines = world.text.Split('\n');
        float minX = float.MaxValue, minZ = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue, maxZ = float.MinValue;
        for (int i = 0; i < lines.Length; ++i)
        {
            string[] words = lines[i].Trim().Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length >= 7 && !words[0].StartsWith("#"))
            {
                int id = int.Parse(words[0]);
                Vector3i a = new Vector3i(int.Parse(words[1]), int.Parse(words[2]), int.Parse(words[3]));
                Vector3i b = new Vector3i(int.Parse(words[4]), int.Parse(words[5]), int.Parse(words[6]));
                bool random = words.Length > 7 && words[7] == "random";
                AddBox(id, a, b, random);
                minX = Mathf.Min(minX, Mathf.Min(a.x, b.x));
                minZ = Mathf.Min(minZ, Mathf.Min(a.z, b.z));
                maxX = Mathf.Max(maxX, Mathf.Max(a.x, b.x));
                maxY = Mathf.Max(maxY, Mathf.Max(a.y, b.y));
                maxZ = Mathf.Max(maxZ, Mathf.Max(a.z, b.z));
            }
            loadMapProcess = 50 * (i + 1) / lines.Length;
            yield return null;
        }
        playerPos = new Vector3((minX + maxX) / 2f, maxY + 1f, (minZ + maxZ) / 2f);

        List<Vector3i> chunks = map.GetChunkPositions();
        for (int i = 0; i < chunks.Count; ++i)
        {
            map.BuildChunk(chunks[i]);
            loadMapProcess = Mathf.Min(99, 50 + 50 * (i + 1) / chunks.Count);
            yield return null;
        }
        loadMapProcess = 100;
    }

    private void AddBox(int id, Vector3i a, Vector3i b, bool random)
    {
        BlockData data = new BlockData(map.GetBlockSet().GetBlock(id));
        for (int x = Mathf.Min(a.x, b.x); x <= Mathf.Max(a.x, b.x); ++x)
        {
            for (int y = Mathf.Min(a.y, b.y); y <= Mathf.Max(a.y, b.y); ++y)
            {
                for (int z = Mathf.Min(a.z, b.z); z <= Mathf.Max(a.z, b.z); ++z)
                {
                    Vector3i pos = new Vector3i(x, y, z);
                    map.SetBlock(data, pos);
                    if (id == CHEST)
                    {
                        (random ? RegisterChest.ChestsRandomPositionList : RegisterChest.ChestsPositionList).Add(pos);
                    }
                }
            }
        }
    }
}
