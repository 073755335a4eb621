/*
 * Loads eight block textures from Resources on Awake and packs them into one 128 by 128 atlas,
 * keeping each texture's UV rectangle in mAtlasUvs. The component also publishes itself as
 * mInstance. ItemsBlockFace holds six integers, one per axis direction, and MeshData gathers the
 * lists needed to build a mesh.
 */
using UnityEngine;
using System.Collections.Generic;

public struct ItemsBlockFace
{
    public int xp;
    public int xm;
    public int zp;
    public int zm;
    public int yp;
    public int ym;
    public ItemsBlockFace(int txp, int txm, int tzp, int tzm, int typ, int tym)
    {
        this.xp = txp;
        this.xm = txm;
        this.zp = tzp;
        this.zm = tzm;
        this.yp = typ;
        this.ym = tym;
    }
}

public class MeshData
{
    public List<int> triangles = new List<int>();
    public List<Vector2> uvs = new List<Vector2>();
    public List<Vector3> vertices = new List<Vector3>();

    public List<Color> colors = new List<Color>();

}
public class ItemsCubeBuilder : MonoBehaviour
{
    public Texture2D[] mAllCubeTextures;
    public Texture2D mTextureAtlas;
    public Rect[] mAtlasUvs;
    public static ItemsCubeBuilder mInstance;
    int blockNum = 8;
    void Awake()
    {
        mInstance = this;
        mAllCubeTextures = new Texture2D[blockNum];
        for (int i = 0; i < blockNum; ++i)
        {
           mAllCubeTextures[i] = (Texture2D)Resources.Load("Textures/ItemsBlocks/block_" + i);
        }
        mTextureAtlas = new Texture2D(128, 128);
        mTextureAtlas.filterMode = FilterMode.Point;
        // PackTextures returns one UV rectangle per input, in input order, so block i uses
        // mAtlasUvs[i].
        mAtlasUvs = mTextureAtlas.PackTextures(mAllCubeTextures, 0, 128);
    }
        
    void Start()
    {
    }

    void Update()
    {

    }

}
