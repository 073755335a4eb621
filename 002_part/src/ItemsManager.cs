/*
 * Builds solid 3D meshes for item icons from a texture atlas and keeps a pool of GameObjects to
 * show them. Awake loads the materials, builds the atlas through RTextureManager, stores a grid
 * that marks each transparent atlas pixel, gives textures to the armor materials and creates 64
 * hidden models. SpawnItem goes through a static instance to DoSpawnItem, which takes a free
 * pooled model, finds the icon's atlas rectangle and makes a box for each opaque pixel. The static
 * mesh lists are shared, and each spawn clears them before use. UnSpawnItem resets a model and
 * hides it under the manager, which makes it free again.
 */
using System.Collections.Generic;
using UnityEngine;

using RTexturePacker;

[AddComponentMenu("VoxelEngine/ItemsManager")]
public class ItemsManager : MonoBehaviour
{
    /// <summary>
    /// Holds true where an atlas pixel's alpha is exactly 0. It is indexed [row][column], and row 0
    /// is the top row of the atlas.
    /// </summary>
    public bool[][] _allPixelsAlpha;
    private Dictionary<int, List<Transform>> _cachedItems = new Dictionary<int, List<Transform>>();
    /// <summary>
    /// Holds the reciprocal of the atlas height, which turns a pixel row into a V coordinate. For
    /// example, a 256-pixel atlas gives 1/256.
    /// </summary>
    private float _divHeight;
    private float _divWidth;
    /// <summary>
    /// This is the model pool. A model counts as free only when its GameObject is inactive and its
    /// parent is this manager.
    /// </summary>
    private List<Transform> _emptyModels = new List<Transform>();
    private static string _currentUsedItemPack;
    /// <summary>
    /// Holds 16 / resolution, which is 0.5 with the default of 32. It multiplies the caller's
    /// scale, so a spawn with scale 1 gives pixel boxes 0.5 units on a side.
    /// </summary>
    private float _scaleFactor;
    private Transform _transform;
    private Material chainmailArmorMaterial;
    /// <summary>
    /// These static lists are the mesh-builder buffers. DoSpawnItem clears and refills them, and
    /// CreateMesh copies them into a mesh, so no data lasts from one spawn to the next.
    /// </summary>
    private static List<Color> _colors = new List<Color>();
    private Material diamondArmorMaterial;
    private Material goldArmorMaterial;
    private Material ironArmorMaterial;
    private Material leatherArmorMaterial;
    private Material chainmailLegArmorMaterial;
    private Material diamondLegArmorMaterial;
    private Material goldLegArmorMaterial;
    private Material ironLegArmorMaterial;
    private Material leatherLegArmorMaterial;
    private Material speedMaterial;
    private Material usedMaterialAs3D;
    private Material usedMaterialAsIcon;
    private static List<int> _indexes = new List<int>();
    private static List<Vector3> _normals = new List<Vector3>();
    private static List<Vector2> _uvs = new List<Vector2>();
    private static List<Vector3> _vertices = new List<Vector3>();
    private float resolution = 32f;
    private RTextureManager texMgr;
    /// <summary>
    /// Awake sets this field. Every static member goes through it, so none of them works before an
    /// ItemsManager has run Awake, and the most recent Awake wins.
    /// </summary>
    private static ItemsManager gItemsManager = null;

    /// <summary>
    /// Callers pass four UVs per quad, in the same order as that quad's four vertices.
    /// </summary>
    private void AddUVCoords(Vector2[] uvCoords)
    {
        _uvs.AddRange(uvCoords);
    }

    /// <summary>
    /// Call this before adding the quad's four vertices, because it reads _vertices.Count as the
    /// quad's first index. It adds two triangles, (0,1,2) and (0,2,3). For example, with 8 vertices
    /// already stored it adds 8,9,10,8,10,11.
    /// </summary>
    private void AddVerticesIndex()
    {
        int count = _vertices.Count;
        _indexes.Add(count);
        _indexes.Add(count + 1);
        _indexes.Add(count + 2);
        _indexes.Add(count);
        _indexes.Add(count + 2);
        _indexes.Add(count + 3);
    }

    /// <summary>
    /// Adds one normal and one white colour for each of the quad's four vertices. This keeps the
    /// normal and colour lists the same length as the vertex list.
    /// </summary>
    private void AddVerticesNormal(Vector3 normal)
    {
        for (int i = 0; i < 4; i++)
        {
            _normals.Add(normal);
            _colors.Add(Color.white);
        }
    }

    /// <summary>
    /// If an asset is missing or isn't a Material, `as Material` yields null and the mainTexture
    /// assignments in Awake then throw. The 3D and icon fields load the same asset path.
    /// </summary>
    private void InitMaterial()
    {
        chainmailArmorMaterial = Resources.Load("Materials/Armors/chain") as Material;
        diamondArmorMaterial = Resources.Load("Materials/Armors/diamond") as Material;
        goldArmorMaterial = Resources.Load("Materials/Armors/gold") as Material;
        ironArmorMaterial = Resources.Load("Materials/Armors/iron") as Material;
        leatherArmorMaterial = Resources.Load("Materials/Armors/leather") as Material;
        chainmailLegArmorMaterial = Resources.Load("Materials/Legs/chain") as Material;
        diamondLegArmorMaterial = Resources.Load("Materials/Legs/diamond") as Material;
        goldLegArmorMaterial = Resources.Load("Materials/Legs/gold") as Material;
        ironLegArmorMaterial = Resources.Load("Materials/Legs/iron") as Material;
        leatherLegArmorMaterial = Resources.Load("Materials/Legs/leather") as Material;
        speedMaterial = Resources.Load("Materials/Legs/speed") as Material;
        usedMaterialAs3D = Resources.Load("Materials/Item/Item") as Material;
        usedMaterialAsIcon = Resources.Load("Materials/Item/Item") as Material;
    }

    public void Awake()
    {
        gItemsManager = this;
        InitMaterial();
        _transform = base.transform;
        // With resolution 32 this gives 16 / 32 = 0.5.
        _scaleFactor = 16f / resolution;
        texMgr = new RTextureManager("Textures/Items");
        Texture2D atlas = texMgr.Atlas;
        usedMaterialAs3D.mainTexture = atlas;
        usedMaterialAsIcon.mainTexture = atlas;
        _divWidth = 1f / atlas.width;
        _divHeight = 1f / atlas.height;
        // GetPixels returns rows from the bottom of the texture upward.
        Color[] pixelData = atlas.GetPixels();
        _allPixelsAlpha = new bool[atlas.height][];
        for (int i = 0; i < atlas.height; i++)
        {
            // This flips the rows so the grid's row 0 is the top of the atlas. For example, with a
            // height of 256, pixel row i = 0 (the bottom) is stored at row 255.
            int row = (atlas.height - 1) - i;
            _allPixelsAlpha[row] = new bool[atlas.width];
            for (int j = 0; j < atlas.width; j++)
            {
                // Only an alpha of exactly 0 counts as transparent. A partly transparent pixel
                // still becomes a solid box.
                _allPixelsAlpha[row][j] = pixelData[(i * atlas.width) + j].a == 0f;
            }
        }
        // These textures go only to the armor materials that the static properties return. The
        // item meshes use usedMaterialAs3D, which gets the atlas instead.
        string path = "PreItems/ArmorDiamond";
        diamondArmorMaterial.mainTexture = Resources.Load(path, typeof(Texture2D)) as Texture2D;
        string goldArmorPath = "PreItems/ArmorGold";
        goldArmorMaterial.mainTexture = Resources.Load(goldArmorPath, typeof(Texture2D)) as Texture2D;
        string ironArmorPath = "PreItems/ArmorIron";
        ironArmorMaterial.mainTexture = Resources.Load(ironArmorPath, typeof(Texture2D)) as Texture2D;
        string leatherArmorPath = "PreItems/ArmorLeather";
        leatherArmorMaterial.mainTexture = Resources.Load(leatherArmorPath, typeof(Texture2D)) as Texture2D;
        string chainmailArmorPath = "PreItems/ArmorChainmail";
        chainmailArmorMaterial.mainTexture = Resources.Load(chainmailArmorPath, typeof(Texture2D)) as Texture2D;
        string diamondLegArmorPath = "PreItems/LegArmorDiamond";
        diamondLegArmorMaterial.mainTexture = Resources.Load(diamondLegArmorPath, typeof(Texture2D)) as Texture2D;
        string goldLegArmorPath = "PreItems/LegArmorGold";
        goldLegArmorMaterial.mainTexture = Resources.Load(goldLegArmorPath, typeof(Texture2D)) as Texture2D;
        string ironLegArmorPath = "PreItems/LegArmorIron";
        ironLegArmorMaterial.mainTexture = Resources.Load(ironLegArmorPath, typeof(Texture2D)) as Texture2D;
        string leatherLegArmorPath = "PreItems/LegArmorLeather";
        leatherLegArmorMaterial.mainTexture = Resources.Load(leatherLegArmorPath, typeof(Texture2D)) as Texture2D;
        string chainmailLegArmorPath = "PreItems/LegArmorChainmail";
        chainmailLegArmorMaterial.mainTexture = Resources.Load(chainmailLegArmorPath, typeof(Texture2D)) as Texture2D;
        // Builds 64 inactive models up front. DoSpawnItem adds 16 more whenever none is free.
        PreCreateModels(0x40);
    }

    private void ClearMeshBuilder()
    {
        _indexes.Clear();
        _vertices.Clear();
        _normals.Clear();
        _uvs.Clear();
        _colors.Clear();
    }

    private void CreateMesh(Mesh mesh)
    {
        // Clearing first drops the old triangles, so setting a smaller vertex array doesn't
        // conflict with indices from the last item. Triangles are set last so they are checked
        // against the new vertices.
        mesh.Clear();
        mesh.vertices = _vertices.ToArray();
        mesh.colors = _colors.ToArray();
        mesh.normals = _normals.ToArray();
        mesh.uv = _uvs.ToArray();
        mesh.subMeshCount = 1;
        mesh.triangles = _indexes.ToArray();
    }

    private Transform DoSpawnItem(int id, int subId, float scale)
    {
        // The mesh buffers are static and shared, so they are emptied first to keep the last
        // spawn's geometry out of this mesh.
        ClearMeshBuilder();
        scale *= _scaleFactor;
        Transform item = null;
        // A pooled model is free when its GameObject is inactive and DoUnSpawnItem has put it back
        // under this manager; a caller may hide a model it still holds.
        for (int j = 0; j < _emptyModels.Count; j++)
        {
            if (!_emptyModels[j].gameObject.activeSelf && _emptyModels[j].parent == _transform)
            {
                item = _emptyModels[j];
                break;
            }
        }
        if (item == null)
        {
            // If no model is free, the pool grows by 16 and the search runs again.
            PreCreateModels(0x10);
            for (int k = 0; k < _emptyModels.Count; k++)
            {
                if (!_emptyModels[k].gameObject.activeSelf && _emptyModels[k].parent == _transform)
                {
                    item = _emptyModels[k];
                    break;
                }
            }
        }
        // This null return is only reached when, even after adding 16 models, no free model is
        // found.
        if (item == null)
        {
            return null;
        }
        item.gameObject.SetActive(true);
        // The rectangle is in normalized atlas UVs, with y measured from the bottom.
        Rect rect = texMgr.TextureUvs[ItemIdNamesList.GetItemIcon(id, subId)];
        int left = (int)(rect.position.x * texMgr.Atlas.width);
        // Turns the bottom-up UV rectangle into a top-down pixel row so it matches
        // _allPixelsAlpha. For example, with a height of 256, y = 0.75 and a height of 0.125: top
        // = 256 × 0.125 = 32, so rows 32 to 63 are used.
        int top = (int)(texMgr.Atlas.height * ((1f - rect.position.y) - rect.height));
        int width = (int)(rect.width * texMgr.Atlas.width);
        int height = (int)(rect.height * texMgr.Atlas.height);
        // Integer division picks the centre. For width 16, centerX = left + 8, so x = centerX - l
        // runs from 8 down to -8 and the model is centred on its origin, with columns mirrored
        // along x.
        int centerX = (int)(left + (width / 2));
        int centerY = (int)(top + (height / 2));
        for (int i = top; i < (top + height); i++)
        {
            for (int l = left; l < (left + width); l++)
            {
                if (!_allPixelsAlpha[i][l])
                {
                    // Holds the eight corners of one pixel box in the model's local space. Corners
                    // 0 to 3 are the top face at y = +0.5 and corners 4 to 7 the bottom face at y
                    // = -0.5, so the box's thickness equals the scale. Columns map to x and rows
                    // map to z.
                    Vector3[] vectorArray = new Vector3[] { new Vector3((float)(centerX - l), 0.5f, (float)(i - centerY)) * scale, new Vector3((float)(centerX - (l + 1)), 0.5f, (float)(i - centerY)) * scale, new Vector3((float)(centerX - (l + 1)), 0.5f, (float)((i + 1) - centerY)) * scale, new Vector3((float)(centerX - l), 0.5f, (float)((i + 1) - centerY)) * scale, new Vector3((float)(centerX - l), -0.5f, (float)(i - centerY)) * scale, new Vector3((float)(centerX - l), -0.5f, (float)((i + 1) - centerY)) * scale, new Vector3((float)(centerX - (l + 1)), -0.5f, (float)((i + 1) - centerY)) * scale, new Vector3((float)(centerX - (l + 1)), -0.5f, (float)(i - centerY)) * scale };
                    // The UVs cover this pixel's square. The V value is flipped back to bottom-up
                    // with 1 - row × _divHeight, and every face of the box uses the same four UVs,
                    // so every face shows that pixel's colour.
                    Vector2[] uvCoords = new Vector2[] { new Vector2(l * _divWidth, 1f - (i * _divHeight)), new Vector2((l + 1) * _divWidth, 1f - (i * _divHeight)), new Vector2((l + 1) * _divWidth, 1f - ((i + 1) * _divHeight)), new Vector2(l * _divWidth, 1f - ((i + 1) * _divHeight)) };
                    // Every opaque pixel gets a top and a bottom face.
                    AddVerticesIndex();
                    _vertices.Add(vectorArray[0]);
                    _vertices.Add(vectorArray[1]);
                    _vertices.Add(vectorArray[2]);
                    _vertices.Add(vectorArray[3]);
                    AddVerticesNormal(Vector3.up);
                    AddUVCoords(uvCoords);
                    AddVerticesIndex();
                    _vertices.Add(vectorArray[4]);
                    _vertices.Add(vectorArray[5]);
                    _vertices.Add(vectorArray[6]);
                    _vertices.Add(vectorArray[7]);
                    AddVerticesNormal(Vector3.down);
                    AddUVCoords(uvCoords);
                    // A side face is added only where the next pixel is transparent or the pixel
                    // sits on the rectangle's edge, so faces between two solid pixels are never
                    // made. The edge test runs first, so the grid is never read outside the icon's
                    // rectangle.
                    if ((l == left) || _allPixelsAlpha[i][l - 1])
                    {
                        AddVerticesIndex();
                        _vertices.Add(vectorArray[0]);
                        _vertices.Add(vectorArray[3]);
                        _vertices.Add(vectorArray[5]);
                        _vertices.Add(vectorArray[4]);
                        AddVerticesNormal(Vector3.right);
                        AddUVCoords(uvCoords);
                    }
                    // Right edge: the test at left + width - 1 keeps the l + 1 read inside the
                    // rectangle.
                    if ((l == ((left + width) - 1)) || _allPixelsAlpha[i][l + 1])
                    {
                        AddVerticesIndex();
                        _vertices.Add(vectorArray[1]);
                        _vertices.Add(vectorArray[7]);
                        _vertices.Add(vectorArray[6]);
                        _vertices.Add(vectorArray[2]);
                        AddVerticesNormal(Vector3.left);
                        AddUVCoords(uvCoords);
                    }
                    // Top edge: the test at row top keeps the i - 1 read inside the rectangle.
                    if ((i == top) || _allPixelsAlpha[i - 1][l])
                    {
                        AddVerticesIndex();
                        _vertices.Add(vectorArray[0]);
                        _vertices.Add(vectorArray[4]);
                        _vertices.Add(vectorArray[7]);
                        _vertices.Add(vectorArray[1]);
                        AddVerticesNormal(Vector3.back);
                        AddUVCoords(uvCoords);
                    }
                    // Bottom edge: the test at top + height - 1 keeps the i + 1 read inside the
                    // rectangle.
                    if ((i == ((top + height) - 1)) || _allPixelsAlpha[i + 1][l])
                    {
                        AddVerticesIndex();
                        _vertices.Add(vectorArray[3]);
                        _vertices.Add(vectorArray[2]);
                        _vertices.Add(vectorArray[6]);
                        _vertices.Add(vectorArray[5]);
                        AddVerticesNormal(Vector3.forward);
                        AddUVCoords(uvCoords);
                    }
                }
            }
        }
        // Writes into the model's own Mesh, which PreCreateModels made, and replaces whatever the
        // last spawn built there.
        CreateMesh(item.GetComponent<MeshFilter>().sharedMesh);
        return item;
    }

    /// <summary>
    /// A null item is ignored. Moving the model back under this manager and hiding it together make
    /// DoSpawnItem treat it as free again. Its mesh is kept and is overwritten on the next spawn.
    /// </summary>
    private void DoUnSpawnItem(Transform item)
    {
        if (item != null)
        {
            ItemRotate component = item.GetComponent<ItemRotate>();
            if (component != null)
            {
                // DestroyImmediate removes the ItemRotate component at once, so it is gone before
                // the model is reused.
                DestroyImmediate(component);
            }
            item.parent = _transform;
            item.gameObject.layer = _transform.gameObject.layer;
            item.localPosition = Vector3.zero;
            item.localRotation = Quaternion.identity;
            item.localScale = Vector3.one;
            item.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each new model gets its own Mesh, so spawned items never share geometry. Models are parented
    /// here and left inactive, which meets DoSpawnItem's test for a free model.
    /// </summary>
    private void PreCreateModels(int count)
    {
        List<Transform> collection = new List<Transform>(count);
        for (int i = 0; i < count; i++)
        {
            Transform transform = new GameObject("Item").transform;
            transform.parent = _transform;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
            transform.gameObject.AddComponent<MeshFilter>().sharedMesh = new Mesh();
            transform.gameObject.AddComponent<MeshRenderer>().material = usedMaterialAs3D;
            collection.Add(transform);
            transform.gameObject.SetActive(false);
        }
        _emptyModels.AddRange(collection);
    }

    /// <summary>
    /// Sets up a model the same way, but returns it active and doesn't add it to _emptyModels, so
    /// DoSpawnItem's pool search never picks it.
    /// </summary>
    private Transform CreateModel()
    {
        Transform transform = new GameObject("Item").transform;
        transform.parent = _transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
        transform.gameObject.AddComponent<MeshFilter>().sharedMesh = new Mesh();
        transform.gameObject.AddComponent<MeshRenderer>().material = usedMaterialAs3D;
        transform.gameObject.SetActive(true);
        return transform;
    }

    /// <summary>
    /// Returns null only when no model is free even after the pool grows.
    /// </summary>
    public static Transform SpawnItem(int id, int subId, float scale)
    {
        return gItemsManager.DoSpawnItem(id, subId, scale);
    }

    public static void UnSpawnItem(Transform item)
    {
        gItemsManager.DoUnSpawnItem(item);
    }

    /// <summary>
    /// This and the armor properties below return the materials loaded in InitMaterial, with the
    /// textures set in Awake.
    /// </summary>
    public static Material chainmailMaterial
    {
        get
        {
            return gItemsManager.chainmailArmorMaterial;
        }
    }

    public static Material diamondMaterial
    {
        get
        {
            return gItemsManager.diamondArmorMaterial;
        }
    }

    public static Material goldMaterial
    {
        get
        {
            return gItemsManager.goldArmorMaterial;
        }
    }

    public static Material ironMaterial
    {
        get
        {
            return gItemsManager.ironArmorMaterial;
        }
    }

    public static Material leatherMaterial
    {
        get
        {
            return gItemsManager.leatherArmorMaterial;
        }
    }

    public static Material legChainmailMaterial
    {
        get
        {
            return gItemsManager.chainmailLegArmorMaterial;
        }
    }

    public static Material legDiamondMaterial
    {
        get
        {
            return gItemsManager.diamondLegArmorMaterial;
        }
    }

    public static Material legGoldMaterial
    {
        get
        {
            return gItemsManager.goldLegArmorMaterial;
        }
    }

    public static Material legIronMaterial
    {
        get
        {
            return gItemsManager.ironLegArmorMaterial;
        }
    }

    public static Material legLeatherMaterial
    {
        get
        {
            return gItemsManager.leatherLegArmorMaterial;
        }
    }

    /// <summary>
    /// Awake gives this material no texture, so it keeps the one in its asset.
    /// </summary>
    public static Material SpeedMaterial
    {
        get
        {
            return gItemsManager.speedMaterial;
        }
    }
}
