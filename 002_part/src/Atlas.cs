using UnityEngine;

/// <summary>
/// One material of the block atlas, and whether it is drawn alpha-tested. Tiles are indices into
/// the atlas that LoadResource packed.
/// </summary>
public class Atlas
{
    private Material material;
    private bool alpha = false;

    public void SetMaterial(Material material) { this.material = material; }

    public Material GetMaterial() { return material; }

    public void SetAlpha(bool alpha) { this.alpha = alpha; }

    /// <summary>
    /// The four UVs of a tile, in the order bottom-left, top-left, top-right, bottom-right.
    /// </summary>
    public Vector2[] GetUVs(int tile)
    {
        Rect r = LoadResource._tileRects[tile];
        return new Vector2[] { new Vector2(r.xMin, r.yMin), new Vector2(r.xMin, r.yMax), new Vector2(r.xMax, r.yMax), new Vector2(r.xMax, r.yMin) };
    }
}
