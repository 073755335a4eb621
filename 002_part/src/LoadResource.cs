using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The block textures and materials that BlockSet builds its atlases and blocks from. Load packs
/// every texture under Resources/Textures/Blocks into one atlas texture: a texture's tile index is
/// its place in name order, and _tileRects[index] is its UV rect in the atlas.
/// </summary>
public static class LoadResource
{
    public static Dictionary<string, int> _textureNameToIntPos = new Dictionary<string, int>();

    /// <summary>
    /// [0] opaque blocks, [1] alpha-tested blocks (glass, crosses, cactus), [2] fluids. All three
    /// draw the same atlas texture.
    /// </summary>
    public static List<Material> _materials = new List<Material>();

    public static Rect[] _tileRects = new Rect[0];

    private static readonly string[] materialNames = { "Materials/Blocks/Opaque", "Materials/Blocks/Alpha", "Materials/Blocks/Fluid" };

    /// <summary>
    /// Fills the tables once; later calls keep what is there.
    /// </summary>
    public static void Load()
    {
        if (_textureNameToIntPos.Count > 0)
        {
            return;
        }

        List<Texture2D> textures = new List<Texture2D>();
        foreach (UnityEngine.Object o in Resources.LoadAll("Textures/Blocks", typeof(Texture2D)))
        {
            textures.Add((Texture2D)o);
        }
        textures.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

        Texture2D atlasTexture = new Texture2D(1024, 1024);
        atlasTexture.filterMode = FilterMode.Point;
        _tileRects = atlasTexture.PackTextures(textures.ToArray(), 0, 1024);

        foreach (string path in materialNames)
        {
            Material material = (Material)Resources.Load(path, typeof(Material));
            material.mainTexture = atlasTexture;
            _materials.Add(material);
        }

        for (int i = 0; i < textures.Count; ++i)
        {
            _textureNameToIntPos[textures[i].name] = i;
        }
    }
}
