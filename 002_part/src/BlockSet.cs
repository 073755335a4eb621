/*
 * Holds the block registry and the texture atlases that a voxel world draws from. The constructor
 * reads the material list and the texture-name-to-position map from LoadResource. It builds one
 * Atlas per material, marking every atlas after the first with SetAlpha(true). It then registers a
 * fixed table of cube, cross, glass, fluid, slab, snow and cactus blocks under ushort keys,
 * passing the set itself to each block's InitBlock. Callers look blocks up by key, by exact name
 * (optionally filtered by type) or by name substring, and fetch atlases or their materials by
 * index. LoadResource must be filled before a BlockSet is built, otherwise the set starts with no
 * atlases and no blocks.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The class owns two pieces of runtime state, the atlas array and the block dictionary, plus one
/// serialized string. Within this class, the block dictionary is filled only by the constructor, so
/// the registry is fixed once the object exists. The atlas array can still be replaced at any time
/// through SetAtlases. The Unity attributes above request edit-mode execution and give the menu
/// path VoxelEngine/BlockSet.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("VoxelEngine/BlockSet")]
public class BlockSet
{
    /// <summary>
    /// Set the atlas array
    /// </summary>
    /// <param name="atlases">Atlases.</param>
    public void SetAtlases(Atlas[] atlases) { this.atlases = atlases; }

    /// <summary>
    /// Return the atlas array
    /// </summary>
    /// <returns>The atlases.</returns>
    public Atlas[] GetAtlases() { return atlases; }

    /// <summary>
    /// Return an atlas from its index
    /// </summary>
    /// <returns>The atlas.</returns>
    /// <param name="i">The atlas i-th index.</param>
    public Atlas GetAtlas(int i)
    {
        // Any index outside 0..Length-1 returns null instead of letting the array throw. With
        // three atlases, GetAtlas(2) returns the last one, while GetAtlas(3) and GetAtlas(-1) both
        // return null, so callers must null-check the result. The test reads atlases.Length, so it
        // depends on the field holding an array. The initializer and the constructor always leave
        // one, but SetAtlases stores whatever reference it is given.
        if (i < 0 || i >= atlases.Length) { return null; }

        // Returns the stored Atlas reference itself, so any change made through it is visible to
        // every other caller that reaches the same slot of this set.
        return atlases[i];
    }

    /// <summary>
    /// Return a new array of vox materials
    /// </summary>
    /// <returns>The vox materials.</returns>
    /// <param name="count">The atlas array count.</param>
    public Material[] GetMaterials(int count)
    {
        // The result is sized by the caller, not by the atlas count, so count must be between 0
        // and atlases.Length. Zero gives an empty array and skips the loop. A negative count makes
        // the array allocation throw OverflowException before any atlas is touched.
        Material[] materials = new Material[count];

        //Just fill in the new array with real material
        for (int i = 0; i < count; ++i)
        {
            // Slot i is always taken from atlas i, so the returned array lines up position for
            // position with the atlas array. With count 2 and three atlases, the result holds the
            // materials of atlases 0 and 1 only. A count above atlases.Length throws
            // IndexOutOfRangeException at the first missing index. A null atlas slot throws
            // NullReferenceException here. In both cases the partly filled array is discarded and
            // nothing is returned.
            materials[i] = atlases[i].GetMaterial();
        }

        // The array object is new on every call, so a caller may overwrite its slots without
        // touching the atlases. The Material references in it are the ones each atlas hands back.
        return materials;
    }

    /// <summary>
    /// Set the blocks.
    /// </summary>
    /// <param name="blocks">Blocks.</param>
    public void SetBlocks(Block[] blocks) { }

    /// <summary>
    /// Return all blocks as an array
    /// </summary>
    /// <returns>The blocks.</returns>
    public Block[] GetBlocks()
    {
        // A new list is built on every call, so the dictionary itself is never handed out and
        // callers cannot add or remove registry entries through the result.
        List<Block> bs = new List<Block>();

        //Get only non null blocks
        foreach (KeyValuePair<ushort, Block> kv in blocks)
        {
            // Null values are skipped, so the returned array can be shorter than GetBlockCount,
            // which counts every key. The order follows Dictionary enumeration, which is not
            // guaranteed to match insertion order or key order, so callers should not find a
            // particular block by its position in the result.
            if (kv.Value != null) { bs.Add(kv.Value); }
        }

        // ToArray copies the references into an exactly sized array. When the registry is empty,
        // for example because LoadResource's texture map was empty at construction, the result is
        // a zero-length array rather than null.
        return bs.ToArray();
    }

    /// <summary>
    /// Counts every dictionary entry, including any whose value is null, so it can be larger than
    /// GetBlocks().Length. After a normal construction it equals the number of Add calls that ran
    /// in the constructor. When the texture map was empty at construction, it is 0.
    /// </summary>
    public int GetBlockCount() { return blocks.Count; }

    /// <summary>
    /// Return a block from its index
    /// </summary>
    /// <returns>The block.</returns>
    /// <param name="index">The block index.</param>
    public Block GetBlock(int index)
    {
        //Avoid out of index exceptions
        if (blocks.ContainsKey((ushort)index)) { return blocks[(ushort)index]; }

        // Reached when the key is absent, for example 0 or 36, which the constructor never
        // registers. The ushort cast above wraps out-of-range ints instead of rejecting them:
        // 65537 becomes 1 and returns the Stone entry, and -1 becomes 65535. Keys also encode the
        // fourth constructor argument, so GetBlock(3) gives "Dirt" while GetBlock(259) gives "Dirt
        // (No Grass)".
        return null;
    }

    /// <summary>
    /// Return the Block from its name
    /// </summary>
    /// <returns>The block.</returns>
    /// <param name="name">The block name.</param>
    public Block GetBlock(string name)
    {
        // This is a linear scan over every entry, so its cost grows with the registry.
        // GetBlock(int), by contrast, is a single hash lookup on the key.
        foreach (KeyValuePair<ushort, Block> b in blocks)
        {
            // String == is exact and case-sensitive, so "stone" does not find "Stone". The first
            // match in enumeration order wins, and several names repeat in the table. Examples are
            // "Glass" under 20, 95 and 351 through 3935, "Cobblestone" under 4, 113 and 114, and
            // "Sapling (Oak)" under 6, 518, 774, 1030 and 1286. For such names, which entry comes
            // back depends on enumeration order, so use GetBlock(int) when a specific entry is
            // needed.
            if (b.Value != null && b.Value.GetName() == name) { return b.Value; }
        }

        // Returned when no non-null entry carries exactly that name. It is also always the result
        // on an empty registry.
        return null;
    }

    /// <summary>
    /// Performs the same scan as GetBlock(string) with an added runtime type test, so the caller
    /// gets a typed result without a cast. The constraint T : Block makes T a reference type, and
    /// that is what allows the final return of null.
    /// </summary>
    public T GetBlock<T>(string name) where T : Block
    {
        // Enumerates the same dictionary as the other lookups, so among entries that pass every
        // test, the first one in enumeration order is returned.
        foreach (KeyValuePair<ushort, Block> b in blocks)
        {
            // All three tests must hold for the same entry. An entry whose name matches but whose
            // runtime type is not T is passed over, and the scan continues, so a later entry with
            // the same name and the right type can still be returned. The is test also accepts
            // subclasses of T, so GetBlock<Block>(name) behaves like GetBlock(name).
            if (b.Value != null && b.Value.GetName() == name && b.Value is T) { return (T)b.Value; }
        }

        // Null covers three cases: no name matched, no matching entry had type T, or the registry
        // was empty. The caller cannot tell these cases apart.
        return null;
    }

    /// <summary>
    /// Unlike GetBlock(string), this returns every match rather than the first, and it matches on a
    /// substring instead of the whole name.
    /// </summary>
    public Block[] GetBlocks(string name)
    {
        // Each call makes a new list, so the returned array is always a fresh array, empty rather
        // than null when nothing matches.
        List<Block> res = new List<Block>();

        // Visits every entry, so the matches come out in dictionary enumeration order rather than
        // key order.
        foreach (KeyValuePair<ushort, Block> b in blocks)
        {
            // String.Contains is ordinal and case-sensitive. GetBlocks("Wool") returns the 16 wool
            // entries, keys 35 and 291 through 3875, while "wool" returns none. GetBlocks("Stone")
            // picks up "Moss Stone", "End Stone" and both "Stone Slab" entries, but not
            // "Cobblestone" or "Sandstone", whose "stone" is lowercase. A null name makes Contains
            // throw ArgumentNullException at the first non-null entry.
            if (b.Value != null && b.Value.GetName().Contains(name)) { res.Add(b.Value); }
        }

        // ToArray copies references, so the returned blocks are the registry's own instances, and
        // changes made to them are seen through every other lookup.
        return res.ToArray();
    }

    /// <summary>
    /// Sets the data.
    /// </summary>
    /// <param name="data">Data.</param>
    public void SetData(string data) { this.data = data; }

    /// <summary>
    /// Return the data
    /// </summary>
    /// <returns>The data.</returns>
    public string GetData() { return data; }

    /// <summary>
    /// SerializeField marks this private string for Unity serialization. Within this class it is
    /// read and written only through SetData and GetData, and nothing else here uses it, so its
    /// content does not affect atlases or blocks.
    /// </summary>
    [SerializeField] private string data = "";
    /// <summary>
    /// Starts as a zero-length array, so GetAtlas, GetAtlases and GetMaterials(0) work even when
    /// the constructor skips its fill. The constructor replaces it when textures are loaded.
    /// SetAtlases stores the caller's array reference directly, so later writes the caller makes
    /// into that array change what GetAtlas returns.
    /// </summary>
    private Atlas[] atlases = new Atlas[0];
    /// <summary>
    /// Keys are ushort, so at most 65536 distinct keys fit. The constructor's five-argument entries
    /// add 256 for each step of the fourth argument, so keys reach into the thousands. Every reader
    /// skips null values, so a null entry is tolerated. Dictionary.Add throws on a repeated key, so
    /// each key can be registered only once.
    /// </summary>
    private Dictionary<ushort, Block> blocks = new Dictionary<ushort, Block>();

    /// <summary>
    /// Builds both tables from static state in LoadResource. A BlockSet created before LoadResource
    /// has filled its texture map therefore gets no atlases and no blocks. Field initializers have
    /// already run when this body starts, so atlases is an empty array and blocks an empty
    /// dictionary on entry. InitBlock receives this mid-construction. At that point the atlases are
    /// complete, but blocks holds only the entries added before that call.
    /// </summary>
    public BlockSet()
    {
        // The guard tests only the texture map, not the material list. If the map is filled but
        // _materials is empty, atlases becomes a zero-length array while the block table is still
        // built.
        if (LoadResource._textureNameToIntPos.Count > 0)
        {
            // One Atlas slot per material, replacing the empty initial array. Atlas index i is
            // always paired with material i, and GetMaterials relies on that same positional
            // pairing when it reads materials back.
            atlases = new Atlas[LoadResource._materials.Count];

            // The loop bound is the same count used to size the array, so every slot is filled and
            // no slot is left null.
            for (int i = 0; i < LoadResource._materials.Count; ++i)
            {
                // A fresh Atlas is created for each slot, so no two indices share an Atlas object
                // within one BlockSet, and separate BlockSets never share atlases.
                atlases[i] = new Atlas();

                // Material i is placed into atlas i. This is the only place the constructor reads
                // entries of _materials.
                atlases[i].SetMaterial(LoadResource._materials[i]);

                // Index 0 is skipped, and every later index gets SetAlpha(true). With three
                // materials, atlas 0 keeps whatever alpha setting a new Atlas has, and atlases 1
                // and 2 are set to true. Reordering _materials therefore changes which material
                // lands in the one unflagged slot.
                if (i != 0)
                {
                    // Applied after SetMaterial, so each atlas already holds its material when the
                    // flag is set.
                    atlases[i].SetAlpha(true);
                }
            }


            // Each statement that follows builds one block with a fluent chain. The chain sets
            // face textures from positions looked up by name in LoadResource._textureNameToIntPos,
            // then calls InitBlock(this) and stores the result. With four constructor arguments,
            // the key is the third argument. With five, the key is the third plus 256 times the
            // fourth, for example 259 = 3 + 1 × 256 and 4000 = 160 + 15 × 256. A new entry needs
            // texture names present in the map and an unused key, because a duplicate makes
            // Dictionary.Add throw ArgumentException out of the constructor.
            string currentPath = Application.productName;

            { blocks.Add(1, new CubeBlock("Stone", 0, 1, 0).Front(LoadResource._textureNameToIntPos["stone"]).Back(LoadResource._textureNameToIntPos["stone"]).Right(LoadResource._textureNameToIntPos["stone"]).Left(LoadResource._textureNameToIntPos["stone"]).Top(LoadResource._textureNameToIntPos["stone"]).Bottom(LoadResource._textureNameToIntPos["stone"]).InitBlock(this)); }
            { blocks.Add(2, new CubeBlock("Grass", 0, 2, 0).Front(LoadResource._textureNameToIntPos["grass_side"]).Back(LoadResource._textureNameToIntPos["grass_side"]).Right(LoadResource._textureNameToIntPos["grass_side"]).Left(LoadResource._textureNameToIntPos["grass_side"]).Top(LoadResource._textureNameToIntPos["grass_top_1"]).Bottom(LoadResource._textureNameToIntPos["dirt"]).InitBlock(this)); }
            { blocks.Add(3, new CubeBlock("Dirt", 0, 3, 0).Front(LoadResource._textureNameToIntPos["dirt"]).Back(LoadResource._textureNameToIntPos["dirt"]).Right(LoadResource._textureNameToIntPos["dirt"]).Left(LoadResource._textureNameToIntPos["dirt"]).Top(LoadResource._textureNameToIntPos["dirt"]).Bottom(LoadResource._textureNameToIntPos["dirt"]).InitBlock(this)); }
            { blocks.Add(259, new CubeBlock("Dirt (No Grass)", 0, 3, 1, 0).Front(LoadResource._textureNameToIntPos["dirt"]).Back(LoadResource._textureNameToIntPos["dirt"]).Right(LoadResource._textureNameToIntPos["dirt"]).Left(LoadResource._textureNameToIntPos["dirt"]).Top(LoadResource._textureNameToIntPos["dirt"]).Bottom(LoadResource._textureNameToIntPos["dirt"]).InitBlock(this)); }
            { blocks.Add(515, new CubeBlock("Podzol", 0, 3, 2, 0).Front(LoadResource._textureNameToIntPos["dirt"]).Back(LoadResource._textureNameToIntPos["dirt"]).Right(LoadResource._textureNameToIntPos["dirt"]).Left(LoadResource._textureNameToIntPos["dirt"]).Top(LoadResource._textureNameToIntPos["dirt"]).Bottom(LoadResource._textureNameToIntPos["dirt"]).InitBlock(this)); }
            { blocks.Add(4, new CubeBlock("Cobblestone", 0, 4, 0).Front(LoadResource._textureNameToIntPos["cobblestone"]).Back(LoadResource._textureNameToIntPos["cobblestone"]).Right(LoadResource._textureNameToIntPos["cobblestone"]).Left(LoadResource._textureNameToIntPos["cobblestone"]).Top(LoadResource._textureNameToIntPos["cobblestone"]).Bottom(LoadResource._textureNameToIntPos["cobblestone"]).InitBlock(this)); }
            { blocks.Add(5, new CubeBlock("Wooden Plank (Oak)", 0, 5, 0).Front(LoadResource._textureNameToIntPos["planks_oak"]).Back(LoadResource._textureNameToIntPos["planks_oak"]).Right(LoadResource._textureNameToIntPos["planks_oak"]).Left(LoadResource._textureNameToIntPos["planks_oak"]).Top(LoadResource._textureNameToIntPos["planks_oak"]).Bottom(LoadResource._textureNameToIntPos["planks_oak"]).InitBlock(this)); }
            { blocks.Add(261, new CubeBlock("Wooden Plank (Spruce)", 0, 5, 1, 0).Front(LoadResource._textureNameToIntPos["planks_spruce"]).Back(LoadResource._textureNameToIntPos["planks_spruce"]).Right(LoadResource._textureNameToIntPos["planks_spruce"]).Left(LoadResource._textureNameToIntPos["planks_spruce"]).Top(LoadResource._textureNameToIntPos["planks_spruce"]).Bottom(LoadResource._textureNameToIntPos["planks_spruce"]).InitBlock(this)); }
            { blocks.Add(517, new CubeBlock("Wooden Plank (Birch)", 0, 5, 2, 0).Front(LoadResource._textureNameToIntPos["planks_birch"]).Back(LoadResource._textureNameToIntPos["planks_birch"]).Right(LoadResource._textureNameToIntPos["planks_birch"]).Left(LoadResource._textureNameToIntPos["planks_birch"]).Top(LoadResource._textureNameToIntPos["planks_birch"]).Bottom(LoadResource._textureNameToIntPos["planks_birch"]).InitBlock(this)); }
            { blocks.Add(773, new CubeBlock("Wooden Plank (Jungle)", 0, 5, 3, 0).Front(LoadResource._textureNameToIntPos["planks_jungle"]).Back(LoadResource._textureNameToIntPos["planks_jungle"]).Right(LoadResource._textureNameToIntPos["planks_jungle"]).Left(LoadResource._textureNameToIntPos["planks_jungle"]).Top(LoadResource._textureNameToIntPos["planks_jungle"]).Bottom(LoadResource._textureNameToIntPos["planks_jungle"]).InitBlock(this)); }
            { blocks.Add(1029, new CubeBlock("Wooden Plank (Acacia)", 0, 5, 4, 0).Front(LoadResource._textureNameToIntPos["planks_oak"]).Back(LoadResource._textureNameToIntPos["planks_oak"]).Right(LoadResource._textureNameToIntPos["planks_oak"]).Left(LoadResource._textureNameToIntPos["planks_oak"]).Top(LoadResource._textureNameToIntPos["planks_oak"]).Bottom(LoadResource._textureNameToIntPos["planks_oak"]).InitBlock(this)); }
            { blocks.Add(1285, new CubeBlock("Wooden Plank (Dark Oak)", 0, 5, 5, 0).Front(LoadResource._textureNameToIntPos["planks_oak"]).Back(LoadResource._textureNameToIntPos["planks_oak"]).Right(LoadResource._textureNameToIntPos["planks_oak"]).Left(LoadResource._textureNameToIntPos["planks_oak"]).Top(LoadResource._textureNameToIntPos["planks_oak"]).Bottom(LoadResource._textureNameToIntPos["planks_oak"]).InitBlock(this)); }
            { blocks.Add(6, new CrossBlock("Sapling (Oak)", 1, 6, 0).Face(LoadResource._textureNameToIntPos["sapling_oak"]).InitBlock(this)); }
            { blocks.Add(262, new CrossBlock("Sapling (Spruce)", 1, 6, 1, 0).Face(LoadResource._textureNameToIntPos["sapling_spruce"]).InitBlock(this)); }
            { blocks.Add(518, new CrossBlock("Sapling (Oak)", 1, 6, 2, 0).Face(LoadResource._textureNameToIntPos["sapling_birch"]).InitBlock(this)); }
            { blocks.Add(774, new CrossBlock("Sapling (Oak)", 1, 6, 3, 0).Face(LoadResource._textureNameToIntPos["sapling_jungle"]).InitBlock(this)); }
            { blocks.Add(1030, new CrossBlock("Sapling (Oak)", 1, 6, 4, 0).Face(LoadResource._textureNameToIntPos["sapling_oak"]).InitBlock(this)); }
            { blocks.Add(1286, new CrossBlock("Sapling (Oak)", 1, 6, 5, 0).Face(LoadResource._textureNameToIntPos["sapling_oak"]).InitBlock(this)); }
            { blocks.Add(7, new CubeBlock("Bedrock", 0, 7, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_yellow"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_yellow"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_yellow"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_yellow"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_yellow"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_yellow"]).InitBlock(this)); }
            { blocks.Add(8, new FluidBlock("Water", 2, 8, 0).Face(LoadResource._textureNameToIntPos["underwater"]).InitBlock(this)); }
            { blocks.Add(9, new FluidBlock("Water", 2, 9, 0).Face(LoadResource._textureNameToIntPos["underwater"]).InitBlock(this)); }
            { blocks.Add(10, new FluidBlock("Lava", 2, 10, 15).Face(LoadResource._textureNameToIntPos["underwater"]).InitBlock(this)); }
            { blocks.Add(11, new FluidBlock("Lava (No Spread)", 2, 11, 15).Face(LoadResource._textureNameToIntPos["underwater"]).InitBlock(this)); }
            { blocks.Add(12, new CubeBlock("Sand", 0, 12, 0).Front(LoadResource._textureNameToIntPos["sand"]).Back(LoadResource._textureNameToIntPos["sand"]).Right(LoadResource._textureNameToIntPos["sand"]).Left(LoadResource._textureNameToIntPos["sand"]).Top(LoadResource._textureNameToIntPos["sand"]).Bottom(LoadResource._textureNameToIntPos["sand"]).InitBlock(this)); }
            { blocks.Add(268, new CubeBlock("Sand", 0, 12, 1, 0).Front(LoadResource._textureNameToIntPos["sand"]).Back(LoadResource._textureNameToIntPos["sand"]).Right(LoadResource._textureNameToIntPos["sand"]).Left(LoadResource._textureNameToIntPos["sand"]).Top(LoadResource._textureNameToIntPos["sand"]).Bottom(LoadResource._textureNameToIntPos["sand"]).InitBlock(this)); }
            { blocks.Add(13, new CubeBlock("Gravel", 0, 13, 0).Front(LoadResource._textureNameToIntPos["gravel"]).Back(LoadResource._textureNameToIntPos["gravel"]).Right(LoadResource._textureNameToIntPos["gravel"]).Left(LoadResource._textureNameToIntPos["gravel"]).Top(LoadResource._textureNameToIntPos["gravel"]).Bottom(LoadResource._textureNameToIntPos["gravel"]).InitBlock(this)); }
            { blocks.Add(14, new CubeBlock("Gold Ore", 0, 14, 0).Front(LoadResource._textureNameToIntPos["gold_ore"]).Back(LoadResource._textureNameToIntPos["gold_ore"]).Right(LoadResource._textureNameToIntPos["gold_ore"]).Left(LoadResource._textureNameToIntPos["gold_ore"]).Top(LoadResource._textureNameToIntPos["gold_ore"]).Bottom(LoadResource._textureNameToIntPos["gold_ore"]).InitBlock(this)); }
            { blocks.Add(15, new CubeBlock("Iron Ore", 0, 15, 0).Front(LoadResource._textureNameToIntPos["iron_ore"]).Back(LoadResource._textureNameToIntPos["iron_ore"]).Right(LoadResource._textureNameToIntPos["iron_ore"]).Left(LoadResource._textureNameToIntPos["iron_ore"]).Top(LoadResource._textureNameToIntPos["iron_ore"]).Bottom(LoadResource._textureNameToIntPos["iron_ore"]).InitBlock(this)); }
            { blocks.Add(16, new CubeBlock("Coal Ore", 0, 16, 0).Front(LoadResource._textureNameToIntPos["coal_ore"]).Back(LoadResource._textureNameToIntPos["coal_ore"]).Right(LoadResource._textureNameToIntPos["coal_ore"]).Left(LoadResource._textureNameToIntPos["coal_ore"]).Top(LoadResource._textureNameToIntPos["coal_ore"]).Bottom(LoadResource._textureNameToIntPos["coal_ore"]).InitBlock(this)); }
            { blocks.Add(17, new CubeBlock("Wood (Oak)", 0, 17, 0).Front(LoadResource._textureNameToIntPos["log_oak"]).Back(LoadResource._textureNameToIntPos["log_oak"]).Right(LoadResource._textureNameToIntPos["log_oak"]).Left(LoadResource._textureNameToIntPos["log_oak"]).Top(LoadResource._textureNameToIntPos["log_oak_top"]).Bottom(LoadResource._textureNameToIntPos["log_oak_top"]).InitBlock(this)); }
            { blocks.Add(26, new CubeBlock("Bed", 0, 26, 0).Front(LoadResource._textureNameToIntPos["bed_feet_top"]).Back(LoadResource._textureNameToIntPos["bed_feet_top"]).Right(LoadResource._textureNameToIntPos["bed_feet_top"]).Left(LoadResource._textureNameToIntPos["bed_feet_top"]).Top(LoadResource._textureNameToIntPos["bed_feet_top"]).Bottom(LoadResource._textureNameToIntPos["bed_feet_top"]).InitBlock(this)); }
            { blocks.Add(273, new CubeBlock("Wood (Spruce)", 0, 17, 1, 0).Front(LoadResource._textureNameToIntPos["log_spruce"]).Back(LoadResource._textureNameToIntPos["log_spruce"]).Right(LoadResource._textureNameToIntPos["log_spruce"]).Left(LoadResource._textureNameToIntPos["log_spruce"]).Top(LoadResource._textureNameToIntPos["log_spruce_top"]).Bottom(LoadResource._textureNameToIntPos["log_spruce_top"]).InitBlock(this)); }
            { blocks.Add(529, new CubeBlock("Wood (Birch)", 0, 17, 2, 0).Front(LoadResource._textureNameToIntPos["log_birch"]).Back(LoadResource._textureNameToIntPos["log_birch"]).Right(LoadResource._textureNameToIntPos["log_birch"]).Left(LoadResource._textureNameToIntPos["log_birch"]).Top(LoadResource._textureNameToIntPos["log_birch_top"]).Bottom(LoadResource._textureNameToIntPos["log_birch_top"]).InitBlock(this)); }
            { blocks.Add(785, new CubeBlock("Wood (Jungle)", 0, 17, 3, 0).Front(LoadResource._textureNameToIntPos["log_jungle"]).Back(LoadResource._textureNameToIntPos["log_jungle"]).Right(LoadResource._textureNameToIntPos["log_jungle"]).Left(LoadResource._textureNameToIntPos["log_jungle"]).Top(LoadResource._textureNameToIntPos["log_jungle_top"]).Bottom(LoadResource._textureNameToIntPos["log_jungle_top"]).InitBlock(this)); }
            { blocks.Add(1041, new CubeBlock("Wood (Oak)", 0, 17, 4, 0).Front(LoadResource._textureNameToIntPos["log_oak"]).Back(LoadResource._textureNameToIntPos["log_oak"]).Right(LoadResource._textureNameToIntPos["log_oak"]).Left(LoadResource._textureNameToIntPos["log_oak"]).Top(LoadResource._textureNameToIntPos["log_oak_top"]).Bottom(LoadResource._textureNameToIntPos["log_oak_top"]).InitBlock(this)); }
            { blocks.Add(1297, new CubeBlock("Wood (Oak)", 0, 17, 5, 0).Front(LoadResource._textureNameToIntPos["log_oak"]).Back(LoadResource._textureNameToIntPos["log_oak"]).Right(LoadResource._textureNameToIntPos["log_oak"]).Left(LoadResource._textureNameToIntPos["log_oak"]).Top(LoadResource._textureNameToIntPos["log_oak_top"]).Bottom(LoadResource._textureNameToIntPos["log_oak_top"]).InitBlock(this)); }
            { blocks.Add(18, new CubeBlock("Leaves (Oak)", 0, 18, 0).Front(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Back(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Right(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Left(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Top(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Bottom(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).InitBlock(this)); }
            { blocks.Add(274, new CubeBlock("Leaves (Spruce)", 0, 18, 1, 0).Front(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Back(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Right(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Left(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Top(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Bottom(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).InitBlock(this)); }
            { blocks.Add(530, new CubeBlock("Leaves (Birch)", 0, 18, 2, 0).Front(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Back(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Right(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Left(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Top(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Bottom(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).InitBlock(this)); }
            { blocks.Add(786, new CubeBlock("Leaves (Jungle)", 0, 18, 3, 0).Front(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Back(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Right(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Left(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Top(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).Bottom(LoadResource._textureNameToIntPos["leaves_oak_opaque"]).InitBlock(this)); }
            { blocks.Add(19, new CubeBlock("Sponge", 0, 19, 0).Front(LoadResource._textureNameToIntPos["sponge"]).Back(LoadResource._textureNameToIntPos["sponge"]).Right(LoadResource._textureNameToIntPos["sponge"]).Left(LoadResource._textureNameToIntPos["sponge"]).Top(LoadResource._textureNameToIntPos["sponge"]).Bottom(LoadResource._textureNameToIntPos["sponge"]).InitBlock(this)); }
            { blocks.Add(20, new GlassBlock("Glass", 1, 20, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(95, new GlassBlock("Glass", 1, 95, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(351, new GlassBlock("Glass", 1, 95, 1, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(607, new GlassBlock("Glass", 1, 95, 2, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(863, new GlassBlock("Glass", 1, 95, 3, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(1119, new GlassBlock("Glass", 1, 95, 4, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(1375, new GlassBlock("Glass", 1, 95, 5, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(1631, new GlassBlock("Glass", 1, 95, 6, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(1887, new GlassBlock("Glass", 1, 95, 7, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(2143, new GlassBlock("Glass", 1, 95, 8, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(2399, new GlassBlock("Glass", 1, 95, 9, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(2655, new GlassBlock("Glass", 1, 95, 10, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(2911, new GlassBlock("Glass", 1, 95, 11, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(3167, new GlassBlock("Glass", 1, 95, 12, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(3423, new GlassBlock("Glass", 1, 95, 13, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(3679, new GlassBlock("Glass", 1, 95, 14, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(3935, new GlassBlock("Glass", 1, 95, 15, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(160, new GlassBlock("Stained Glass Pane (White)", 1, 160, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(416, new GlassBlock("Stained Glass Pane (Orange)", 1, 160, 1, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(672, new GlassBlock("Stained Glass Pane (Magenta)", 1, 160, 2, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(928, new GlassBlock("Stained Glass Pane (Light Blue)", 1, 160, 3, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(1184, new GlassBlock("Stained Glass Pane (Yellow)", 1, 160, 4, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(1440, new GlassBlock("Stained Glass Pane (Lime)", 1, 160, 5, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(1696, new GlassBlock("Stained Glass Pane (Pink)", 1, 160, 6, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(1952, new GlassBlock("Stained Glass Pane (Gray)", 1, 160, 7, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(2208, new GlassBlock("Stained Glass Pane (Light Gray)", 1, 160, 8, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(2464, new GlassBlock("Stained Glass Pane (Cyan)", 1, 160, 9, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(2720, new GlassBlock("Stained Glass Pane (Purple)", 1, 160, 10, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(2976, new GlassBlock("Stained Glass Pane (Blue)", 1, 160, 11, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(3232, new GlassBlock("Stained Glass Pane (Brown)", 1, 160, 12, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(3488, new GlassBlock("Stained Glass Pane (Green)", 1, 160, 13, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(3744, new GlassBlock("Stained Glass Pane (Red)", 1, 160, 14, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(4000, new GlassBlock("Stained Glass Pane (Black)", 1, 160, 15, 0).Face(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(21, new CubeBlock("Lapis Lazuli Ore", 0, 21, 0).Front(LoadResource._textureNameToIntPos["lapis_ore"]).Back(LoadResource._textureNameToIntPos["lapis_ore"]).Right(LoadResource._textureNameToIntPos["lapis_ore"]).Left(LoadResource._textureNameToIntPos["lapis_ore"]).Top(LoadResource._textureNameToIntPos["lapis_ore"]).Bottom(LoadResource._textureNameToIntPos["lapis_ore"]).InitBlock(this)); }
            { blocks.Add(22, new CubeBlock("Lapis Lazuli Block", 0, 22, 0).Front(LoadResource._textureNameToIntPos["lapis_block"]).Back(LoadResource._textureNameToIntPos["lapis_block"]).Right(LoadResource._textureNameToIntPos["lapis_block"]).Left(LoadResource._textureNameToIntPos["lapis_block"]).Top(LoadResource._textureNameToIntPos["lapis_block"]).Bottom(LoadResource._textureNameToIntPos["lapis_block"]).InitBlock(this)); }
            { blocks.Add(23, new CubeBlock("Dispenser", 0, 23, 0).Front(LoadResource._textureNameToIntPos["dispenser_front_horizontal"]).Back(LoadResource._textureNameToIntPos["dispenser_front_horizontal"]).Right(LoadResource._textureNameToIntPos["dispenser_front_horizontal"]).Left(LoadResource._textureNameToIntPos["dispenser_front_horizontal"]).Top(LoadResource._textureNameToIntPos["dispenser_front_horizontal"]).Bottom(LoadResource._textureNameToIntPos["dispenser_front_horizontal"]).InitBlock(this)); }
            { blocks.Add(24, new CubeBlock("Sandstone", 0, 24, 0).Front(LoadResource._textureNameToIntPos["sandstone_normal"]).Back(LoadResource._textureNameToIntPos["sandstone_normal"]).Right(LoadResource._textureNameToIntPos["sandstone_normal"]).Left(LoadResource._textureNameToIntPos["sandstone_normal"]).Top(LoadResource._textureNameToIntPos["sandstone_normal"]).Bottom(LoadResource._textureNameToIntPos["sandstone_normal"]).InitBlock(this)); }
            { blocks.Add(280, new CubeBlock("Sandstone (Chiseled)", 0, 24, 1, 0).Front(LoadResource._textureNameToIntPos["sandstone_carved"]).Back(LoadResource._textureNameToIntPos["sandstone_carved"]).Right(LoadResource._textureNameToIntPos["sandstone_carved"]).Left(LoadResource._textureNameToIntPos["sandstone_carved"]).Top(LoadResource._textureNameToIntPos["sandstone_carved"]).Bottom(LoadResource._textureNameToIntPos["sandstone_carved"]).InitBlock(this)); }
            { blocks.Add(536, new CubeBlock("Sandstone (Smooth)", 0, 24, 2, 0).Front(LoadResource._textureNameToIntPos["sandstone_smooth"]).Back(LoadResource._textureNameToIntPos["sandstone_smooth"]).Right(LoadResource._textureNameToIntPos["sandstone_smooth"]).Left(LoadResource._textureNameToIntPos["sandstone_smooth"]).Top(LoadResource._textureNameToIntPos["sandstone_smooth"]).Bottom(LoadResource._textureNameToIntPos["sandstone_smooth"]).InitBlock(this)); }
            { blocks.Add(25, new CubeBlock("Note Block", 0, 25, 0).Front(LoadResource._textureNameToIntPos["noteblock"]).Back(LoadResource._textureNameToIntPos["noteblock"]).Right(LoadResource._textureNameToIntPos["noteblock"]).Left(LoadResource._textureNameToIntPos["noteblock"]).Top(LoadResource._textureNameToIntPos["noteblock"]).Bottom(LoadResource._textureNameToIntPos["noteblock"]).InitBlock(this)); }
            { blocks.Add(29, new CubeBlock("Sticky Piston", 0, 29, 0).Front(LoadResource._textureNameToIntPos["piston_side"]).Back(LoadResource._textureNameToIntPos["piston_side"]).Right(LoadResource._textureNameToIntPos["piston_side"]).Left(LoadResource._textureNameToIntPos["piston_side"]).Top(LoadResource._textureNameToIntPos["piston_top_sticky"]).Bottom(LoadResource._textureNameToIntPos["piston_bottom"]).InitBlock(this)); }
            { blocks.Add(30, new CrossBlock("Cobweb", 1, 30, 0).Face(LoadResource._textureNameToIntPos["web"]).InitBlock(this)); }
            { blocks.Add(31, new CrossBlock("Tall Grass (Dead Shrub)", 1, 31, 0).Face(LoadResource._textureNameToIntPos["carrots_stage_2"]).InitBlock(this)); }
            { blocks.Add(32, new CrossBlock("Dead Bush", 1, 32, 0).Face(LoadResource._textureNameToIntPos["deadbush"]).InitBlock(this)); }
            { blocks.Add(33, new CubeBlock("Piston", 0, 33, 0).Front(LoadResource._textureNameToIntPos["piston_side"]).Back(LoadResource._textureNameToIntPos["piston_side"]).Right(LoadResource._textureNameToIntPos["piston_side"]).Left(LoadResource._textureNameToIntPos["piston_side"]).Top(LoadResource._textureNameToIntPos["piston_top_normal"]).Bottom(LoadResource._textureNameToIntPos["piston_bottom"]).InitBlock(this)); }
            { blocks.Add(34, new CubeBlock("Piston Head", 0, 34, 0).Front(LoadResource._textureNameToIntPos["piston_side"]).Back(LoadResource._textureNameToIntPos["piston_side"]).Right(LoadResource._textureNameToIntPos["piston_side"]).Left(LoadResource._textureNameToIntPos["piston_side"]).Top(LoadResource._textureNameToIntPos["piston_top_normal"]).Bottom(LoadResource._textureNameToIntPos["piston_bottom"]).InitBlock(this)); }
            { blocks.Add(35, new CubeBlock("Wool", 0, 35, 0).Front(LoadResource._textureNameToIntPos["wool_colored_white"]).Back(LoadResource._textureNameToIntPos["wool_colored_white"]).Right(LoadResource._textureNameToIntPos["wool_colored_white"]).Left(LoadResource._textureNameToIntPos["wool_colored_white"]).Top(LoadResource._textureNameToIntPos["wool_colored_white"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_white"]).InitBlock(this)); }
            { blocks.Add(291, new CubeBlock("Orange Wool", 0, 35, 1, 0).Front(LoadResource._textureNameToIntPos["wool_colored_orange"]).Back(LoadResource._textureNameToIntPos["wool_colored_orange"]).Right(LoadResource._textureNameToIntPos["wool_colored_orange"]).Left(LoadResource._textureNameToIntPos["wool_colored_orange"]).Top(LoadResource._textureNameToIntPos["wool_colored_orange"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_orange"]).InitBlock(this)); }
            { blocks.Add(547, new CubeBlock("Magenta Wool", 0, 35, 2, 0).Front(LoadResource._textureNameToIntPos["wool_colored_magenta"]).Back(LoadResource._textureNameToIntPos["wool_colored_magenta"]).Right(LoadResource._textureNameToIntPos["wool_colored_magenta"]).Left(LoadResource._textureNameToIntPos["wool_colored_magenta"]).Top(LoadResource._textureNameToIntPos["wool_colored_magenta"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_magenta"]).InitBlock(this)); }
            { blocks.Add(803, new CubeBlock("Light Blue Wool", 0, 35, 3, 0).Front(LoadResource._textureNameToIntPos["wool_colored_light_blue"]).Back(LoadResource._textureNameToIntPos["wool_colored_light_blue"]).Right(LoadResource._textureNameToIntPos["wool_colored_light_blue"]).Left(LoadResource._textureNameToIntPos["wool_colored_light_blue"]).Top(LoadResource._textureNameToIntPos["wool_colored_light_blue"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_light_blue"]).InitBlock(this)); }
            { blocks.Add(1059, new CubeBlock("Yellow Wool", 0, 35, 4, 0).Front(LoadResource._textureNameToIntPos["wool_colored_yellow"]).Back(LoadResource._textureNameToIntPos["wool_colored_yellow"]).Right(LoadResource._textureNameToIntPos["wool_colored_yellow"]).Left(LoadResource._textureNameToIntPos["wool_colored_yellow"]).Top(LoadResource._textureNameToIntPos["wool_colored_yellow"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_yellow"]).InitBlock(this)); }
            { blocks.Add(1315, new CubeBlock("Lime Wool", 0, 35, 5, 0).Front(LoadResource._textureNameToIntPos["wool_colored_lime"]).Back(LoadResource._textureNameToIntPos["wool_colored_lime"]).Right(LoadResource._textureNameToIntPos["wool_colored_lime"]).Left(LoadResource._textureNameToIntPos["wool_colored_lime"]).Top(LoadResource._textureNameToIntPos["wool_colored_lime"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_lime"]).InitBlock(this)); }
            { blocks.Add(1571, new CubeBlock("Pink Wool", 0, 35, 6, 0).Front(LoadResource._textureNameToIntPos["wool_colored_pink"]).Back(LoadResource._textureNameToIntPos["wool_colored_pink"]).Right(LoadResource._textureNameToIntPos["wool_colored_pink"]).Left(LoadResource._textureNameToIntPos["wool_colored_pink"]).Top(LoadResource._textureNameToIntPos["wool_colored_pink"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_pink"]).InitBlock(this)); }
            { blocks.Add(1827, new CubeBlock("Gray Wool", 0, 35, 7, 0).Front(LoadResource._textureNameToIntPos["wool_colored_gray"]).Back(LoadResource._textureNameToIntPos["wool_colored_gray"]).Right(LoadResource._textureNameToIntPos["wool_colored_gray"]).Left(LoadResource._textureNameToIntPos["wool_colored_gray"]).Top(LoadResource._textureNameToIntPos["wool_colored_gray"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_gray"]).InitBlock(this)); }
            { blocks.Add(2083, new CubeBlock("Light Gray Wool", 0, 35, 8, 0).Front(LoadResource._textureNameToIntPos["wool_colored_silver"]).Back(LoadResource._textureNameToIntPos["wool_colored_silver"]).Right(LoadResource._textureNameToIntPos["wool_colored_silver"]).Left(LoadResource._textureNameToIntPos["wool_colored_silver"]).Top(LoadResource._textureNameToIntPos["wool_colored_silver"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_silver"]).InitBlock(this)); }
            { blocks.Add(2339, new CubeBlock("Cyan Wool", 0, 35, 9, 0).Front(LoadResource._textureNameToIntPos["wool_colored_cyan"]).Back(LoadResource._textureNameToIntPos["wool_colored_cyan"]).Right(LoadResource._textureNameToIntPos["wool_colored_cyan"]).Left(LoadResource._textureNameToIntPos["wool_colored_cyan"]).Top(LoadResource._textureNameToIntPos["wool_colored_cyan"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_cyan"]).InitBlock(this)); }
            { blocks.Add(2595, new CubeBlock("Purple Wool", 0, 35, 10, 0).Front(LoadResource._textureNameToIntPos["wool_colored_purple"]).Back(LoadResource._textureNameToIntPos["wool_colored_purple"]).Right(LoadResource._textureNameToIntPos["wool_colored_purple"]).Left(LoadResource._textureNameToIntPos["wool_colored_purple"]).Top(LoadResource._textureNameToIntPos["wool_colored_purple"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_purple"]).InitBlock(this)); }
            { blocks.Add(2851, new CubeBlock("Blue Wool", 0, 35, 11, 0).Front(LoadResource._textureNameToIntPos["wool_colored_blue"]).Back(LoadResource._textureNameToIntPos["wool_colored_blue"]).Right(LoadResource._textureNameToIntPos["wool_colored_blue"]).Left(LoadResource._textureNameToIntPos["wool_colored_blue"]).Top(LoadResource._textureNameToIntPos["wool_colored_blue"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_blue"]).InitBlock(this)); }
            { blocks.Add(3107, new CubeBlock("Brown Wool", 0, 35, 12, 0).Front(LoadResource._textureNameToIntPos["wool_colored_brown"]).Back(LoadResource._textureNameToIntPos["wool_colored_brown"]).Right(LoadResource._textureNameToIntPos["wool_colored_brown"]).Left(LoadResource._textureNameToIntPos["wool_colored_brown"]).Top(LoadResource._textureNameToIntPos["wool_colored_brown"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_brown"]).InitBlock(this)); }
            { blocks.Add(3363, new CubeBlock("Green Wool", 0, 35, 13, 0).Front(LoadResource._textureNameToIntPos["wool_colored_green"]).Back(LoadResource._textureNameToIntPos["wool_colored_green"]).Right(LoadResource._textureNameToIntPos["wool_colored_green"]).Left(LoadResource._textureNameToIntPos["wool_colored_green"]).Top(LoadResource._textureNameToIntPos["wool_colored_green"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_green"]).InitBlock(this)); }
            { blocks.Add(3619, new CubeBlock("Red Wool", 0, 35, 14, 0).Front(LoadResource._textureNameToIntPos["wool_colored_red"]).Back(LoadResource._textureNameToIntPos["wool_colored_red"]).Right(LoadResource._textureNameToIntPos["wool_colored_red"]).Left(LoadResource._textureNameToIntPos["wool_colored_red"]).Top(LoadResource._textureNameToIntPos["wool_colored_red"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_red"]).InitBlock(this)); }
            { blocks.Add(3875, new CubeBlock("Black Wool", 0, 35, 15, 0).Front(LoadResource._textureNameToIntPos["wool_colored_black"]).Back(LoadResource._textureNameToIntPos["wool_colored_black"]).Right(LoadResource._textureNameToIntPos["wool_colored_black"]).Left(LoadResource._textureNameToIntPos["wool_colored_black"]).Top(LoadResource._textureNameToIntPos["wool_colored_black"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_black"]).InitBlock(this)); }
            { blocks.Add(37, new CrossBlock("Dandelion", 1, 37, 0).Face(LoadResource._textureNameToIntPos["flower_dandelion"]).InitBlock(this)); }
            { blocks.Add(38, new CrossBlock("Poppy", 1, 38, 0).Face(LoadResource._textureNameToIntPos["flower_rose"]).InitBlock(this)); }
            { blocks.Add(40, new CrossBlock("Red Mushroom", 1, 40, 0).Face(LoadResource._textureNameToIntPos["mushroom_red"]).InitBlock(this)); }
            { blocks.Add(41, new CubeBlock("Block of Gold", 0, 41, 0).Front(LoadResource._textureNameToIntPos["gold_block"]).Back(LoadResource._textureNameToIntPos["gold_block"]).Right(LoadResource._textureNameToIntPos["gold_block"]).Left(LoadResource._textureNameToIntPos["gold_block"]).Top(LoadResource._textureNameToIntPos["gold_block"]).Bottom(LoadResource._textureNameToIntPos["gold_block"]).InitBlock(this)); }
            { blocks.Add(42, new CubeBlock("Block of Iron", 0, 42, 0).Front(LoadResource._textureNameToIntPos["iron_block"]).Back(LoadResource._textureNameToIntPos["iron_block"]).Right(LoadResource._textureNameToIntPos["iron_block"]).Left(LoadResource._textureNameToIntPos["iron_block"]).Top(LoadResource._textureNameToIntPos["iron_block"]).Bottom(LoadResource._textureNameToIntPos["iron_block"]).InitBlock(this)); }
            { blocks.Add(43, new CubeBlock("Stone Slab (Double)", 0, 43, 0).Front(LoadResource._textureNameToIntPos["stone_slab_side"]).Back(LoadResource._textureNameToIntPos["stone_slab_side"]).Right(LoadResource._textureNameToIntPos["stone_slab_side"]).Left(LoadResource._textureNameToIntPos["stone_slab_side"]).Top(LoadResource._textureNameToIntPos["stone_slab_side"]).Bottom(LoadResource._textureNameToIntPos["stone_slab_side"]).InitBlock(this)); }
            { blocks.Add(44, new SlabBlock("Stone Slab", 0, 44, 0).Front(LoadResource._textureNameToIntPos["stone_slab_side"]).Back(LoadResource._textureNameToIntPos["stone_slab_side"]).Right(LoadResource._textureNameToIntPos["stone_slab_side"]).Left(LoadResource._textureNameToIntPos["stone_slab_side"]).Top(LoadResource._textureNameToIntPos["stone_slab_side"]).Bottom(LoadResource._textureNameToIntPos["stone_slab_side"]).InitBlock(this)); }
            { blocks.Add(1324, new SlabBlock("Stone Slab", 0, 44, 5, 0).Front(LoadResource._textureNameToIntPos["stonebrick"]).Back(LoadResource._textureNameToIntPos["stonebrick"]).Right(LoadResource._textureNameToIntPos["stonebrick"]).Left(LoadResource._textureNameToIntPos["stonebrick"]).Top(LoadResource._textureNameToIntPos["stonebrick"]).Bottom(LoadResource._textureNameToIntPos["stonebrick"]).InitBlock(this)); }
            { blocks.Add(45, new CubeBlock("Brick", 0, 45, 0).Front(LoadResource._textureNameToIntPos["brick"]).Back(LoadResource._textureNameToIntPos["brick"]).Right(LoadResource._textureNameToIntPos["brick"]).Left(LoadResource._textureNameToIntPos["brick"]).Top(LoadResource._textureNameToIntPos["brick"]).Bottom(LoadResource._textureNameToIntPos["brick"]).InitBlock(this)); }
            { blocks.Add(46, new CubeBlock("TNT", 0, 46, 0).Front(LoadResource._textureNameToIntPos["tnt_side"]).Back(LoadResource._textureNameToIntPos["tnt_side"]).Right(LoadResource._textureNameToIntPos["tnt_side"]).Left(LoadResource._textureNameToIntPos["tnt_side"]).Top(LoadResource._textureNameToIntPos["tnt_top"]).Bottom(LoadResource._textureNameToIntPos["tnt_bottom"]).InitBlock(this)); }
            { blocks.Add(47, new CubeBlock("Bookshelf", 0, 47, 0).Front(LoadResource._textureNameToIntPos["bookshelf"]).Back(LoadResource._textureNameToIntPos["bookshelf"]).Right(LoadResource._textureNameToIntPos["bookshelf"]).Left(LoadResource._textureNameToIntPos["bookshelf"]).Top(LoadResource._textureNameToIntPos["planks_oak"]).Bottom(LoadResource._textureNameToIntPos["planks_oak"]).InitBlock(this)); }
            { blocks.Add(48, new CubeBlock("Moss Stone", 0, 48, 0).Front(LoadResource._textureNameToIntPos["cobblestone_mossy"]).Back(LoadResource._textureNameToIntPos["cobblestone_mossy"]).Right(LoadResource._textureNameToIntPos["cobblestone_mossy"]).Left(LoadResource._textureNameToIntPos["cobblestone_mossy"]).Top(LoadResource._textureNameToIntPos["cobblestone_mossy"]).Bottom(LoadResource._textureNameToIntPos["cobblestone_mossy"]).InitBlock(this)); }
            { blocks.Add(49, new CubeBlock("Obsidian", 0, 49, 0).Front(LoadResource._textureNameToIntPos["obsidian"]).Back(LoadResource._textureNameToIntPos["obsidian"]).Right(LoadResource._textureNameToIntPos["obsidian"]).Left(LoadResource._textureNameToIntPos["obsidian"]).Top(LoadResource._textureNameToIntPos["obsidian"]).Bottom(LoadResource._textureNameToIntPos["obsidian"]).InitBlock(this)); }
            { blocks.Add(55, new CrossBlock("Redstone Wire", 1, 55, 0).Face(LoadResource._textureNameToIntPos["redstone_dust_line"]).InitBlock(this)); }
            { blocks.Add(53, new CubeBlock("Wooden Stairs (Oak)", 0, 53, 0).Front(LoadResource._textureNameToIntPos["planks_oak"]).Back(LoadResource._textureNameToIntPos["planks_oak"]).Right(LoadResource._textureNameToIntPos["planks_oak"]).Left(LoadResource._textureNameToIntPos["planks_oak"]).Top(LoadResource._textureNameToIntPos["planks_oak"]).Bottom(LoadResource._textureNameToIntPos["planks_oak"]).InitBlock(this)); }
            { blocks.Add(54, new CubeBlock("Chest", 0, 54, 0).Front(LoadResource._textureNameToIntPos["chest_front"]).Back(LoadResource._textureNameToIntPos["chest_back"]).Right(LoadResource._textureNameToIntPos["chest_side"]).Left(LoadResource._textureNameToIntPos["chest_side"]).Top(LoadResource._textureNameToIntPos["chest_top"]).Bottom(LoadResource._textureNameToIntPos["chest_bottom"]).InitBlock(this)); }
            { blocks.Add(56, new CubeBlock("Diamond Ore", 0, 56, 0).Front(LoadResource._textureNameToIntPos["diamond_ore"]).Back(LoadResource._textureNameToIntPos["diamond_ore"]).Right(LoadResource._textureNameToIntPos["diamond_ore"]).Left(LoadResource._textureNameToIntPos["diamond_ore"]).Top(LoadResource._textureNameToIntPos["diamond_ore"]).Bottom(LoadResource._textureNameToIntPos["diamond_ore"]).InitBlock(this)); }
            { blocks.Add(57, new CubeBlock("Block of Diamond", 0, 57, 0).Front(LoadResource._textureNameToIntPos["diamond_block"]).Back(LoadResource._textureNameToIntPos["diamond_block"]).Right(LoadResource._textureNameToIntPos["diamond_block"]).Left(LoadResource._textureNameToIntPos["diamond_block"]).Top(LoadResource._textureNameToIntPos["diamond_block"]).Bottom(LoadResource._textureNameToIntPos["diamond_block"]).InitBlock(this)); }
            { blocks.Add(58, new CubeBlock("Workbench", 0, 58, 0).Front(LoadResource._textureNameToIntPos["crafting_table_front"]).Back(LoadResource._textureNameToIntPos["crafting_table_front"]).Right(LoadResource._textureNameToIntPos["crafting_table_front"]).Left(LoadResource._textureNameToIntPos["crafting_table_front"]).Top(LoadResource._textureNameToIntPos["crafting_table_top"]).Bottom(LoadResource._textureNameToIntPos["crafting_table_top"]).InitBlock(this)); }
            { blocks.Add(59, new CrossBlock("Wheat Crops", 1, 59, 0).Face(LoadResource._textureNameToIntPos["wheat_stage_7"]).InitBlock(this)); }
            { blocks.Add(60, new CubeBlock("Farmland", 0, 60, 0).Front(LoadResource._textureNameToIntPos["farmland_wet"]).Back(LoadResource._textureNameToIntPos["farmland_wet"]).Right(LoadResource._textureNameToIntPos["farmland_wet"]).Left(LoadResource._textureNameToIntPos["farmland_wet"]).Top(LoadResource._textureNameToIntPos["farmland_wet"]).Bottom(LoadResource._textureNameToIntPos["farmland_wet"]).InitBlock(this)); }
            { blocks.Add(61, new CubeBlock("Furnace", 0, 61, 0).Front(LoadResource._textureNameToIntPos["furnace_front_off"]).Back(LoadResource._textureNameToIntPos["furnace_side"]).Right(LoadResource._textureNameToIntPos["furnace_side"]).Left(LoadResource._textureNameToIntPos["furnace_side"]).Top(LoadResource._textureNameToIntPos["furnace_top"]).Bottom(LoadResource._textureNameToIntPos["furnace_top"]).InitBlock(this)); }
            { blocks.Add(62, new CubeBlock("Burning Furnace", 0, 62, 0).Front(LoadResource._textureNameToIntPos["furnace_front_on"]).Back(LoadResource._textureNameToIntPos["furnace_side"]).Right(LoadResource._textureNameToIntPos["furnace_side"]).Left(LoadResource._textureNameToIntPos["furnace_side"]).Top(LoadResource._textureNameToIntPos["furnace_top"]).Bottom(LoadResource._textureNameToIntPos["furnace_top"]).InitBlock(this)); }
            { blocks.Add(67, new CubeBlock("Cobblestone Stairs", 0, 67, 0).Front(LoadResource._textureNameToIntPos["cobblestone"]).Back(LoadResource._textureNameToIntPos["cobblestone"]).Right(LoadResource._textureNameToIntPos["cobblestone"]).Left(LoadResource._textureNameToIntPos["cobblestone"]).Top(LoadResource._textureNameToIntPos["cobblestone"]).Bottom(LoadResource._textureNameToIntPos["cobblestone"]).InitBlock(this)); }
            { blocks.Add(77, new CubeBlock("Stone Button", 0, 77, 0).Front(LoadResource._textureNameToIntPos["cobblestone"]).Back(LoadResource._textureNameToIntPos["cobblestone"]).Right(LoadResource._textureNameToIntPos["cobblestone"]).Left(LoadResource._textureNameToIntPos["cobblestone"]).Top(LoadResource._textureNameToIntPos["cobblestone"]).Bottom(LoadResource._textureNameToIntPos["cobblestone"]).InitBlock(this)); }
            { blocks.Add(79, new CubeBlock("Ice", 0, 79, 0).Front(LoadResource._textureNameToIntPos["ice"]).Back(LoadResource._textureNameToIntPos["ice"]).Right(LoadResource._textureNameToIntPos["ice"]).Left(LoadResource._textureNameToIntPos["ice"]).Top(LoadResource._textureNameToIntPos["ice"]).Bottom(LoadResource._textureNameToIntPos["ice"]).InitBlock(this)); }
            { blocks.Add(70, new CubeBlock("Stone Pressure Plate", 0, 70, 0).Front(LoadResource._textureNameToIntPos["stone"]).Back(LoadResource._textureNameToIntPos["stone"]).Right(LoadResource._textureNameToIntPos["stone"]).Left(LoadResource._textureNameToIntPos["stone"]).Top(LoadResource._textureNameToIntPos["stone"]).Bottom(LoadResource._textureNameToIntPos["stone"]).InitBlock(this)); }
            { blocks.Add(72, new CubeBlock("Wooden Pressure Plate", 0, 72, 0).Front(LoadResource._textureNameToIntPos["planks_oak"]).Back(LoadResource._textureNameToIntPos["planks_oak"]).Right(LoadResource._textureNameToIntPos["planks_oak"]).Left(LoadResource._textureNameToIntPos["planks_oak"]).Top(LoadResource._textureNameToIntPos["planks_oak"]).Bottom(LoadResource._textureNameToIntPos["planks_oak"]).InitBlock(this)); }
            { blocks.Add(73, new CubeBlock("Redstone Ore", 0, 73, 0).Front(LoadResource._textureNameToIntPos["redstone_ore"]).Back(LoadResource._textureNameToIntPos["redstone_ore"]).Right(LoadResource._textureNameToIntPos["redstone_ore"]).Left(LoadResource._textureNameToIntPos["redstone_ore"]).Top(LoadResource._textureNameToIntPos["redstone_ore"]).Bottom(LoadResource._textureNameToIntPos["redstone_ore"]).InitBlock(this)); }
            { blocks.Add(74, new CubeBlock("Glowing Redstone Ore", 0, 74, 0).Front(LoadResource._textureNameToIntPos["redstone_ore"]).Back(LoadResource._textureNameToIntPos["redstone_ore"]).Right(LoadResource._textureNameToIntPos["redstone_ore"]).Left(LoadResource._textureNameToIntPos["redstone_ore"]).Top(LoadResource._textureNameToIntPos["redstone_ore"]).Bottom(LoadResource._textureNameToIntPos["redstone_ore"]).InitBlock(this)); }
            { blocks.Add(78, new SnowBlock("Snow", 0, 78, 0).Front(LoadResource._textureNameToIntPos["snow"]).Back(LoadResource._textureNameToIntPos["snow"]).Right(LoadResource._textureNameToIntPos["snow"]).Left(LoadResource._textureNameToIntPos["snow"]).Top(LoadResource._textureNameToIntPos["snow"]).Bottom(LoadResource._textureNameToIntPos["snow"]).InitBlock(this)); }
            { blocks.Add(80, new CubeBlock("Snow Block", 0, 80, 0).Front(LoadResource._textureNameToIntPos["snow"]).Back(LoadResource._textureNameToIntPos["snow"]).Right(LoadResource._textureNameToIntPos["snow"]).Left(LoadResource._textureNameToIntPos["snow"]).Top(LoadResource._textureNameToIntPos["snow"]).Bottom(LoadResource._textureNameToIntPos["snow"]).InitBlock(this)); }
            { blocks.Add(81, new CactusBlock("Cactus", 1, 81, 0).Side(LoadResource._textureNameToIntPos["cactus_side"]).Top(LoadResource._textureNameToIntPos["cactus_top"]).Bottom(LoadResource._textureNameToIntPos["cactus_top"]).InitBlock(this)); }
            { blocks.Add(82, new CubeBlock("Clay Block", 0, 82, 0).Front(LoadResource._textureNameToIntPos["clay"]).Back(LoadResource._textureNameToIntPos["clay"]).Right(LoadResource._textureNameToIntPos["clay"]).Left(LoadResource._textureNameToIntPos["clay"]).Top(LoadResource._textureNameToIntPos["clay"]).Bottom(LoadResource._textureNameToIntPos["clay"]).InitBlock(this)); }
            { blocks.Add(83, new CrossBlock("Sugar Cane (Block)", 1, 83, 0).Face(LoadResource._textureNameToIntPos["reeds"]).InitBlock(this)); }
            { blocks.Add(84, new CubeBlock("Jukebox", 0, 84, 0).Front(LoadResource._textureNameToIntPos["jukebox_side"]).Back(LoadResource._textureNameToIntPos["jukebox_side"]).Right(LoadResource._textureNameToIntPos["jukebox_side"]).Left(LoadResource._textureNameToIntPos["jukebox_side"]).Top(LoadResource._textureNameToIntPos["jukebox_side"]).Bottom(LoadResource._textureNameToIntPos["jukebox_side"]).InitBlock(this)); }
            { blocks.Add(86, new CubeBlock("Pumpkin", 0, 86, 0).Front(LoadResource._textureNameToIntPos["pumpkin_face_off"]).Back(LoadResource._textureNameToIntPos["pumpkin_side"]).Right(LoadResource._textureNameToIntPos["pumpkin_side"]).Left(LoadResource._textureNameToIntPos["pumpkin_side"]).Top(LoadResource._textureNameToIntPos["pumpkin_top"]).Bottom(LoadResource._textureNameToIntPos["pumpkin_top"]).InitBlock(this)); }
            { blocks.Add(87, new CubeBlock("Netherrack", 0, 87, 0).Front(LoadResource._textureNameToIntPos["netherrack"]).Back(LoadResource._textureNameToIntPos["netherrack"]).Right(LoadResource._textureNameToIntPos["netherrack"]).Left(LoadResource._textureNameToIntPos["netherrack"]).Top(LoadResource._textureNameToIntPos["netherrack"]).Bottom(LoadResource._textureNameToIntPos["netherrack"]).InitBlock(this)); }
            { blocks.Add(88, new CubeBlock("Soul Sand", 0, 88, 0).Front(LoadResource._textureNameToIntPos["soul_sand"]).Back(LoadResource._textureNameToIntPos["soul_sand"]).Right(LoadResource._textureNameToIntPos["soul_sand"]).Left(LoadResource._textureNameToIntPos["soul_sand"]).Top(LoadResource._textureNameToIntPos["soul_sand"]).Bottom(LoadResource._textureNameToIntPos["soul_sand"]).InitBlock(this)); }
            { blocks.Add(89, new CubeBlock("Glowstone", 0, 89, 0).Front(LoadResource._textureNameToIntPos["glowstone"]).Back(LoadResource._textureNameToIntPos["glowstone"]).Right(LoadResource._textureNameToIntPos["glowstone"]).Left(LoadResource._textureNameToIntPos["glowstone"]).Top(LoadResource._textureNameToIntPos["glowstone"]).Bottom(LoadResource._textureNameToIntPos["glowstone"]).InitBlock(this)); }
            { blocks.Add(92, new CubeBlock("Cake Block", 0, 92, 0).Front(LoadResource._textureNameToIntPos["cake_side"]).Back(LoadResource._textureNameToIntPos["cake_side"]).Right(LoadResource._textureNameToIntPos["cake_side"]).Left(LoadResource._textureNameToIntPos["cake_side"]).Top(LoadResource._textureNameToIntPos["cake_top"]).Bottom(LoadResource._textureNameToIntPos["cake_bottom"]).InitBlock(this)); }
            { blocks.Add(93, new CubeBlock("Redstone Repeater", 0, 93, 0).Front(LoadResource._textureNameToIntPos["repeater_off"]).Back(LoadResource._textureNameToIntPos["repeater_off"]).Right(LoadResource._textureNameToIntPos["repeater_off"]).Left(LoadResource._textureNameToIntPos["repeater_off"]).Top(LoadResource._textureNameToIntPos["repeater_off"]).Bottom(LoadResource._textureNameToIntPos["repeater_off"]).InitBlock(this)); }
            { blocks.Add(94, new CubeBlock("Redstone Repeater (On)", 0, 94, 0).Front(LoadResource._textureNameToIntPos["repeater_on"]).Back(LoadResource._textureNameToIntPos["repeater_on"]).Right(LoadResource._textureNameToIntPos["repeater_on"]).Left(LoadResource._textureNameToIntPos["repeater_on"]).Top(LoadResource._textureNameToIntPos["repeater_on"]).Bottom(LoadResource._textureNameToIntPos["repeater_on"]).InitBlock(this)); }
            { blocks.Add(98, new CubeBlock("Stone Bricks", 0, 98, 0).Front(LoadResource._textureNameToIntPos["stonebrick"]).Back(LoadResource._textureNameToIntPos["stonebrick"]).Right(LoadResource._textureNameToIntPos["stonebrick"]).Left(LoadResource._textureNameToIntPos["stonebrick"]).Top(LoadResource._textureNameToIntPos["stonebrick"]).Bottom(LoadResource._textureNameToIntPos["stonebrick"]).InitBlock(this)); }
            { blocks.Add(99, new CubeBlock("Brown Mushroom (Block)", 0, 99, 0).Front(LoadResource._textureNameToIntPos["mushroom_block_skin_brown"]).Back(LoadResource._textureNameToIntPos["mushroom_block_skin_brown"]).Right(LoadResource._textureNameToIntPos["mushroom_block_skin_brown"]).Left(LoadResource._textureNameToIntPos["mushroom_block_skin_brown"]).Top(LoadResource._textureNameToIntPos["mushroom_block_skin_brown"]).Bottom(LoadResource._textureNameToIntPos["mushroom_block_skin_brown"]).InitBlock(this)); }
            { blocks.Add(100, new CubeBlock("Red Mushroom (Block)", 0, 100, 0).Front(LoadResource._textureNameToIntPos["mushroom_block_skin_red"]).Back(LoadResource._textureNameToIntPos["mushroom_block_skin_red"]).Right(LoadResource._textureNameToIntPos["mushroom_block_skin_red"]).Left(LoadResource._textureNameToIntPos["mushroom_block_skin_red"]).Top(LoadResource._textureNameToIntPos["mushroom_block_skin_red"]).Bottom(LoadResource._textureNameToIntPos["mushroom_block_skin_red"]).InitBlock(this)); }
            { blocks.Add(101, new CubeBlock("Iron Bars", 1, 101, 0).Front(LoadResource._textureNameToIntPos["iron_bars"]).Back(LoadResource._textureNameToIntPos["iron_bars"]).Right(LoadResource._textureNameToIntPos["iron_bars"]).Left(LoadResource._textureNameToIntPos["iron_bars"]).Top(LoadResource._textureNameToIntPos["iron_bars"]).Bottom(LoadResource._textureNameToIntPos["iron_bars"]).InitBlock(this)); }
            { blocks.Add(102, new CubeBlock("Glass Pane", 1, 102, 0).Front(LoadResource._textureNameToIntPos["glass"]).Back(LoadResource._textureNameToIntPos["glass"]).Right(LoadResource._textureNameToIntPos["glass"]).Left(LoadResource._textureNameToIntPos["glass"]).Top(LoadResource._textureNameToIntPos["glass"]).Bottom(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(103, new CubeBlock("Glass Pane", 0, 103, 0).Front(LoadResource._textureNameToIntPos["melon_side"]).Back(LoadResource._textureNameToIntPos["melon_side"]).Right(LoadResource._textureNameToIntPos["melon_side"]).Left(LoadResource._textureNameToIntPos["melon_side"]).Top(LoadResource._textureNameToIntPos["melon_side"]).Bottom(LoadResource._textureNameToIntPos["melon_side"]).InitBlock(this)); }
            { blocks.Add(104, new CrossBlock("Pumpkin Vine", 1, 104, 0).Face(LoadResource._textureNameToIntPos["pumpkin_stem_disconnected"]).InitBlock(this)); }
            { blocks.Add(105, new CrossBlock("Melon Vine", 1, 105, 0).Face(LoadResource._textureNameToIntPos["melon_stem_disconnected"]).InitBlock(this)); }
            { blocks.Add(106, new CubeBlock("Vines", 0, 106, 0).Front(LoadResource._textureNameToIntPos["vine"]).Back(LoadResource._textureNameToIntPos["vine"]).Right(LoadResource._textureNameToIntPos["vine"]).Left(LoadResource._textureNameToIntPos["vine"]).Top(LoadResource._textureNameToIntPos["vine"]).Bottom(LoadResource._textureNameToIntPos["vine"]).InitBlock(this)); }
            { blocks.Add(107, new CubeBlock("Fence Gate", 0, 107, 0).Front(LoadResource._textureNameToIntPos["planks_oak"]).Back(LoadResource._textureNameToIntPos["planks_oak"]).Right(LoadResource._textureNameToIntPos["planks_oak"]).Left(LoadResource._textureNameToIntPos["planks_oak"]).Top(LoadResource._textureNameToIntPos["planks_oak"]).Bottom(LoadResource._textureNameToIntPos["planks_oak"]).InitBlock(this)); }
            { blocks.Add(108, new CubeBlock("Brick Stairs", 0, 108, 0).Front(LoadResource._textureNameToIntPos["brick"]).Back(LoadResource._textureNameToIntPos["brick"]).Right(LoadResource._textureNameToIntPos["brick"]).Left(LoadResource._textureNameToIntPos["brick"]).Top(LoadResource._textureNameToIntPos["brick"]).Bottom(LoadResource._textureNameToIntPos["brick"]).InitBlock(this)); }
            { blocks.Add(109, new CubeBlock("Stone Brick Stairs", 0, 109, 0).Front(LoadResource._textureNameToIntPos["stonebrick"]).Back(LoadResource._textureNameToIntPos["stonebrick"]).Right(LoadResource._textureNameToIntPos["stonebrick"]).Left(LoadResource._textureNameToIntPos["stonebrick"]).Top(LoadResource._textureNameToIntPos["stonebrick"]).Bottom(LoadResource._textureNameToIntPos["stonebrick"]).InitBlock(this)); }
            { blocks.Add(110, new CubeBlock("Mycelium", 0, 110, 0).Front(LoadResource._textureNameToIntPos["mycelium_side"]).Back(LoadResource._textureNameToIntPos["mycelium_side"]).Right(LoadResource._textureNameToIntPos["mycelium_side"]).Left(LoadResource._textureNameToIntPos["mycelium_side"]).Top(LoadResource._textureNameToIntPos["mycelium_top"]).Bottom(LoadResource._textureNameToIntPos["mycelium_top"]).InitBlock(this)); }
            { blocks.Add(112, new CubeBlock("Nether Brick", 0, 112, 0).Front(LoadResource._textureNameToIntPos["nether_brick"]).Back(LoadResource._textureNameToIntPos["nether_brick"]).Right(LoadResource._textureNameToIntPos["nether_brick"]).Left(LoadResource._textureNameToIntPos["nether_brick"]).Top(LoadResource._textureNameToIntPos["nether_brick"]).Bottom(LoadResource._textureNameToIntPos["nether_brick"]).InitBlock(this)); }
            { blocks.Add(113, new CubeBlock("Cobblestone", 0, 113, 0).Front(LoadResource._textureNameToIntPos["cobblestone"]).Back(LoadResource._textureNameToIntPos["cobblestone"]).Right(LoadResource._textureNameToIntPos["cobblestone"]).Left(LoadResource._textureNameToIntPos["cobblestone"]).Top(LoadResource._textureNameToIntPos["cobblestone"]).Bottom(LoadResource._textureNameToIntPos["cobblestone"]).InitBlock(this)); }
            { blocks.Add(114, new CubeBlock("Cobblestone", 0, 114, 0).Front(LoadResource._textureNameToIntPos["nether_brick"]).Back(LoadResource._textureNameToIntPos["nether_brick"]).Right(LoadResource._textureNameToIntPos["nether_brick"]).Left(LoadResource._textureNameToIntPos["nether_brick"]).Top(LoadResource._textureNameToIntPos["nether_brick"]).Bottom(LoadResource._textureNameToIntPos["nether_brick"]).InitBlock(this)); }
            { blocks.Add(115, new CrossBlock("Nether Wart", 1, 115, 0).Face(LoadResource._textureNameToIntPos["nether_wart_stage_2"]).InitBlock(this)); }
            { blocks.Add(116, new CubeBlock("Enchantment Table", 0, 116, 0).Front(LoadResource._textureNameToIntPos["enchanting_table_side"]).Back(LoadResource._textureNameToIntPos["enchanting_table_side"]).Right(LoadResource._textureNameToIntPos["enchanting_table_side"]).Left(LoadResource._textureNameToIntPos["enchanting_table_side"]).Top(LoadResource._textureNameToIntPos["enchanting_table_top"]).Bottom(LoadResource._textureNameToIntPos["enchanting_table_bottom"]).InitBlock(this)); }
            { blocks.Add(117, new CrossBlock("Brewing Stand (Block)", 1, 117, 0).Face(LoadResource._textureNameToIntPos["brewing_stand"]).InitBlock(this)); }
            { blocks.Add(118, new CubeBlock("Cauldron (Block)", 1, 118, 0).Front(LoadResource._textureNameToIntPos["cauldron_side"]).Back(LoadResource._textureNameToIntPos["cauldron_side"]).Right(LoadResource._textureNameToIntPos["cauldron_side"]).Left(LoadResource._textureNameToIntPos["cauldron_side"]).Top(LoadResource._textureNameToIntPos["cauldron_top"]).Bottom(LoadResource._textureNameToIntPos["cauldron_bottom"]).InitBlock(this)); }
            { blocks.Add(120, new CubeBlock("End Portal Frame", 0, 120, 0).Front(LoadResource._textureNameToIntPos["endframe_side"]).Back(LoadResource._textureNameToIntPos["endframe_side"]).Right(LoadResource._textureNameToIntPos["endframe_side"]).Left(LoadResource._textureNameToIntPos["endframe_side"]).Top(LoadResource._textureNameToIntPos["endframe_top"]).Bottom(LoadResource._textureNameToIntPos["endframe_top"]).InitBlock(this)); }
            { blocks.Add(121, new CubeBlock("End Stone", 0, 121, 0).Front(LoadResource._textureNameToIntPos["end_stone"]).Back(LoadResource._textureNameToIntPos["end_stone"]).Right(LoadResource._textureNameToIntPos["end_stone"]).Left(LoadResource._textureNameToIntPos["end_stone"]).Top(LoadResource._textureNameToIntPos["end_stone"]).Bottom(LoadResource._textureNameToIntPos["end_stone"]).InitBlock(this)); }
            { blocks.Add(123, new CubeBlock("Redstone Lamp", 0, 123, 0).Front(LoadResource._textureNameToIntPos["redstone_lamp_off"]).Back(LoadResource._textureNameToIntPos["redstone_lamp_off"]).Right(LoadResource._textureNameToIntPos["redstone_lamp_off"]).Left(LoadResource._textureNameToIntPos["redstone_lamp_off"]).Top(LoadResource._textureNameToIntPos["redstone_lamp_off"]).Bottom(LoadResource._textureNameToIntPos["redstone_lamp_off"]).InitBlock(this)); }
            { blocks.Add(124, new CubeBlock("Redstone Lamp (On)", 0, 124, 15).Front(LoadResource._textureNameToIntPos["redstone_lamp_on"]).Back(LoadResource._textureNameToIntPos["redstone_lamp_on"]).Right(LoadResource._textureNameToIntPos["redstone_lamp_on"]).Left(LoadResource._textureNameToIntPos["redstone_lamp_on"]).Top(LoadResource._textureNameToIntPos["redstone_lamp_on"]).Bottom(LoadResource._textureNameToIntPos["redstone_lamp_on"]).InitBlock(this)); }
            { blocks.Add(125, new CubeBlock("Oak-Wood Slab (Double)", 0, 125, 0).Front(LoadResource._textureNameToIntPos["planks_oak"]).Back(LoadResource._textureNameToIntPos["planks_oak"]).Right(LoadResource._textureNameToIntPos["planks_oak"]).Left(LoadResource._textureNameToIntPos["planks_oak"]).Top(LoadResource._textureNameToIntPos["planks_oak"]).Bottom(LoadResource._textureNameToIntPos["planks_oak"]).InitBlock(this)); }
            { blocks.Add(381, new CubeBlock("Spruce-Wood Slab (Double)", 0, 125, 1, 0).Front(LoadResource._textureNameToIntPos["planks_spruce"]).Back(LoadResource._textureNameToIntPos["planks_spruce"]).Right(LoadResource._textureNameToIntPos["planks_spruce"]).Left(LoadResource._textureNameToIntPos["planks_spruce"]).Top(LoadResource._textureNameToIntPos["planks_spruce"]).Bottom(LoadResource._textureNameToIntPos["planks_spruce"]).InitBlock(this)); }
            { blocks.Add(637, new CubeBlock("Birch-Wood Slab (Double)", 0, 125, 2, 0).Front(LoadResource._textureNameToIntPos["planks_birch"]).Back(LoadResource._textureNameToIntPos["planks_birch"]).Right(LoadResource._textureNameToIntPos["planks_birch"]).Left(LoadResource._textureNameToIntPos["planks_birch"]).Top(LoadResource._textureNameToIntPos["planks_birch"]).Bottom(LoadResource._textureNameToIntPos["planks_birch"]).InitBlock(this)); }
            { blocks.Add(893, new CubeBlock("Jungle-Wood Slab (Double)", 0, 125, 3, 0).Front(LoadResource._textureNameToIntPos["planks_jungle"]).Back(LoadResource._textureNameToIntPos["planks_jungle"]).Right(LoadResource._textureNameToIntPos["planks_jungle"]).Left(LoadResource._textureNameToIntPos["planks_jungle"]).Top(LoadResource._textureNameToIntPos["planks_jungle"]).Bottom(LoadResource._textureNameToIntPos["planks_jungle"]).InitBlock(this)); }
            { blocks.Add(1149, new CubeBlock("Acacia Wood Slab (Double)", 0, 125, 4, 0).Front(LoadResource._textureNameToIntPos["planks_oak"]).Back(LoadResource._textureNameToIntPos["planks_oak"]).Right(LoadResource._textureNameToIntPos["planks_oak"]).Left(LoadResource._textureNameToIntPos["planks_oak"]).Top(LoadResource._textureNameToIntPos["planks_oak"]).Bottom(LoadResource._textureNameToIntPos["planks_oak"]).InitBlock(this)); }
            { blocks.Add(1405, new CubeBlock("Dark Oak Wood Slab (Double)", 0, 125, 5, 0).Front(LoadResource._textureNameToIntPos["planks_oak"]).Back(LoadResource._textureNameToIntPos["planks_oak"]).Right(LoadResource._textureNameToIntPos["planks_oak"]).Left(LoadResource._textureNameToIntPos["planks_oak"]).Top(LoadResource._textureNameToIntPos["planks_oak"]).Bottom(LoadResource._textureNameToIntPos["planks_oak"]).InitBlock(this)); }
            { blocks.Add(126, new SlabBlock("Oak-Wood Slab", 0, 126, 0).Front(LoadResource._textureNameToIntPos["planks_oak"]).Back(LoadResource._textureNameToIntPos["planks_oak"]).Right(LoadResource._textureNameToIntPos["planks_oak"]).Left(LoadResource._textureNameToIntPos["planks_oak"]).Top(LoadResource._textureNameToIntPos["planks_oak"]).Bottom(LoadResource._textureNameToIntPos["planks_oak"]).InitBlock(this)); }
            { blocks.Add(382, new SlabBlock("Spruce-Wood Slab", 0, 126, 1, 0).Front(LoadResource._textureNameToIntPos["planks_spruce"]).Back(LoadResource._textureNameToIntPos["planks_spruce"]).Right(LoadResource._textureNameToIntPos["planks_spruce"]).Left(LoadResource._textureNameToIntPos["planks_spruce"]).Top(LoadResource._textureNameToIntPos["planks_spruce"]).Bottom(LoadResource._textureNameToIntPos["planks_spruce"]).InitBlock(this)); }
            { blocks.Add(638, new SlabBlock("Birch-Wood Slab", 0, 126, 2, 0).Front(LoadResource._textureNameToIntPos["planks_birch"]).Back(LoadResource._textureNameToIntPos["planks_birch"]).Right(LoadResource._textureNameToIntPos["planks_birch"]).Left(LoadResource._textureNameToIntPos["planks_birch"]).Top(LoadResource._textureNameToIntPos["planks_birch"]).Bottom(LoadResource._textureNameToIntPos["planks_birch"]).InitBlock(this)); }
            { blocks.Add(894, new SlabBlock("Jungle-Wood Slab", 0, 126, 3, 0).Front(LoadResource._textureNameToIntPos["planks_jungle"]).Back(LoadResource._textureNameToIntPos["planks_jungle"]).Right(LoadResource._textureNameToIntPos["planks_jungle"]).Left(LoadResource._textureNameToIntPos["planks_jungle"]).Top(LoadResource._textureNameToIntPos["planks_jungle"]).Bottom(LoadResource._textureNameToIntPos["planks_jungle"]).InitBlock(this)); }
            { blocks.Add(1150, new SlabBlock("Acacia Wood Slab", 0, 126, 4, 0).Front(LoadResource._textureNameToIntPos["planks_jungle"]).Back(LoadResource._textureNameToIntPos["planks_jungle"]).Right(LoadResource._textureNameToIntPos["planks_jungle"]).Left(LoadResource._textureNameToIntPos["planks_jungle"]).Top(LoadResource._textureNameToIntPos["planks_jungle"]).Bottom(LoadResource._textureNameToIntPos["planks_jungle"]).InitBlock(this)); }
            { blocks.Add(1406, new SlabBlock("Dark Oak Wood Slab", 0, 126, 5, 0).Front(LoadResource._textureNameToIntPos["planks_jungle"]).Back(LoadResource._textureNameToIntPos["planks_jungle"]).Right(LoadResource._textureNameToIntPos["planks_jungle"]).Left(LoadResource._textureNameToIntPos["planks_jungle"]).Top(LoadResource._textureNameToIntPos["planks_jungle"]).Bottom(LoadResource._textureNameToIntPos["planks_jungle"]).InitBlock(this)); }
            { blocks.Add(128, new CubeBlock("Sandstone Stairs", 0, 128, 0).Front(LoadResource._textureNameToIntPos["sandstone_normal"]).Back(LoadResource._textureNameToIntPos["sandstone_normal"]).Right(LoadResource._textureNameToIntPos["sandstone_normal"]).Left(LoadResource._textureNameToIntPos["sandstone_normal"]).Top(LoadResource._textureNameToIntPos["sandstone_normal"]).Bottom(LoadResource._textureNameToIntPos["sandstone_normal"]).InitBlock(this)); }
            { blocks.Add(129, new CubeBlock("Emerald Ore", 0, 129, 0).Front(LoadResource._textureNameToIntPos["emerald_ore"]).Back(LoadResource._textureNameToIntPos["emerald_ore"]).Right(LoadResource._textureNameToIntPos["emerald_ore"]).Left(LoadResource._textureNameToIntPos["emerald_ore"]).Top(LoadResource._textureNameToIntPos["emerald_ore"]).Bottom(LoadResource._textureNameToIntPos["emerald_ore"]).InitBlock(this)); }
            { blocks.Add(130, new CubeBlock("Emerald Ore 2", 0, 130, 0).Front(LoadResource._textureNameToIntPos["endframe_eye"]).Back(LoadResource._textureNameToIntPos["endframe_side"]).Right(LoadResource._textureNameToIntPos["endframe_side"]).Left(LoadResource._textureNameToIntPos["endframe_side"]).Top(LoadResource._textureNameToIntPos["endframe_top"]).Bottom(LoadResource._textureNameToIntPos["endframe_side"]).InitBlock(this)); }
            { blocks.Add(133, new CubeBlock("Block of Emerald", 0, 133, 0).Front(LoadResource._textureNameToIntPos["emerald_block"]).Back(LoadResource._textureNameToIntPos["emerald_block"]).Right(LoadResource._textureNameToIntPos["emerald_block"]).Left(LoadResource._textureNameToIntPos["emerald_block"]).Top(LoadResource._textureNameToIntPos["emerald_block"]).Bottom(LoadResource._textureNameToIntPos["emerald_block"]).InitBlock(this)); }
            { blocks.Add(134, new CubeBlock("Wooden Stairs (Spruce)", 0, 134, 0).Front(LoadResource._textureNameToIntPos["planks_spruce"]).Back(LoadResource._textureNameToIntPos["planks_spruce"]).Right(LoadResource._textureNameToIntPos["planks_spruce"]).Left(LoadResource._textureNameToIntPos["planks_spruce"]).Top(LoadResource._textureNameToIntPos["planks_spruce"]).Bottom(LoadResource._textureNameToIntPos["planks_spruce"]).InitBlock(this)); }
            { blocks.Add(135, new CubeBlock("Wooden Stairs (Birch)", 0, 135, 0).Front(LoadResource._textureNameToIntPos["planks_birch"]).Back(LoadResource._textureNameToIntPos["planks_birch"]).Right(LoadResource._textureNameToIntPos["planks_birch"]).Left(LoadResource._textureNameToIntPos["planks_birch"]).Top(LoadResource._textureNameToIntPos["planks_birch"]).Bottom(LoadResource._textureNameToIntPos["planks_birch"]).InitBlock(this)); }
            { blocks.Add(136, new CubeBlock("Wooden Stairs (Jungle)", 0, 136, 0).Front(LoadResource._textureNameToIntPos["planks_jungle"]).Back(LoadResource._textureNameToIntPos["planks_jungle"]).Right(LoadResource._textureNameToIntPos["planks_jungle"]).Left(LoadResource._textureNameToIntPos["planks_jungle"]).Top(LoadResource._textureNameToIntPos["planks_jungle"]).Bottom(LoadResource._textureNameToIntPos["planks_jungle"]).InitBlock(this)); }
            { blocks.Add(137, new CubeBlock("Command Block", 0, 137, 0).Front(LoadResource._textureNameToIntPos["command_block"]).Back(LoadResource._textureNameToIntPos["command_block"]).Right(LoadResource._textureNameToIntPos["command_block"]).Left(LoadResource._textureNameToIntPos["command_block"]).Top(LoadResource._textureNameToIntPos["command_block"]).Bottom(LoadResource._textureNameToIntPos["command_block"]).InitBlock(this)); }
            { blocks.Add(138, new CubeBlock("Beacon", 0, 138, 0).Front(LoadResource._textureNameToIntPos["glass"]).Back(LoadResource._textureNameToIntPos["glass"]).Right(LoadResource._textureNameToIntPos["glass"]).Left(LoadResource._textureNameToIntPos["glass"]).Top(LoadResource._textureNameToIntPos["glass"]).Bottom(LoadResource._textureNameToIntPos["glass"]).InitBlock(this)); }
            { blocks.Add(140, new CubeBlock("Flower Pot", 0, 140, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_brown"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_brown"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_brown"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_brown"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_brown"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_brown"]).InitBlock(this)); }
            { blocks.Add(141, new CrossBlock("Carrot (Crop)", 1, 141, 0).Face(LoadResource._textureNameToIntPos["carrots_stage_3"]).InitBlock(this)); }
            { blocks.Add(142, new CrossBlock("Potatoes (Crop)", 1, 142, 0).Face(LoadResource._textureNameToIntPos["potatoes_stage_3"]).InitBlock(this)); }
            { blocks.Add(143, new CubeBlock("Wooden Button", 0, 143, 0).Front(LoadResource._textureNameToIntPos["planks_oak"]).Back(LoadResource._textureNameToIntPos["planks_oak"]).Right(LoadResource._textureNameToIntPos["planks_oak"]).Left(LoadResource._textureNameToIntPos["planks_oak"]).Top(LoadResource._textureNameToIntPos["planks_oak"]).Bottom(LoadResource._textureNameToIntPos["planks_oak"]).InitBlock(this)); }
            { blocks.Add(145, new CubeBlock("Anvil", 0, 145, 0).Front(LoadResource._textureNameToIntPos["anvil_base"]).Back(LoadResource._textureNameToIntPos["anvil_base"]).Right(LoadResource._textureNameToIntPos["anvil_base"]).Left(LoadResource._textureNameToIntPos["anvil_base"]).Top(LoadResource._textureNameToIntPos["anvil_base"]).Bottom(LoadResource._textureNameToIntPos["anvil_base"]).InitBlock(this)); }
            { blocks.Add(146, new CubeBlock("Trapped Chest", 0, 146, 0).Front(LoadResource._textureNameToIntPos["enchanting_table_top"]).Back(LoadResource._textureNameToIntPos["enchanting_table_top"]).Right(LoadResource._textureNameToIntPos["enchanting_table_top"]).Left(LoadResource._textureNameToIntPos["enchanting_table_top"]).Top(LoadResource._textureNameToIntPos["enchanting_table_top"]).Bottom(LoadResource._textureNameToIntPos["enchanting_table_top"]).InitBlock(this)); }
            { blocks.Add(147, new CubeBlock("Weighted Pressure Plate (Light)", 0, 147, 0).Front(LoadResource._textureNameToIntPos["gold_block"]).Back(LoadResource._textureNameToIntPos["gold_block"]).Right(LoadResource._textureNameToIntPos["gold_block"]).Left(LoadResource._textureNameToIntPos["gold_block"]).Top(LoadResource._textureNameToIntPos["gold_block"]).Bottom(LoadResource._textureNameToIntPos["gold_block"]).InitBlock(this)); }
            { blocks.Add(148, new CubeBlock("Weighted Pressure Plate (Heavy)", 0, 148, 0).Front(LoadResource._textureNameToIntPos["iron_block"]).Back(LoadResource._textureNameToIntPos["iron_block"]).Right(LoadResource._textureNameToIntPos["iron_block"]).Left(LoadResource._textureNameToIntPos["iron_block"]).Top(LoadResource._textureNameToIntPos["iron_block"]).Bottom(LoadResource._textureNameToIntPos["iron_block"]).InitBlock(this)); }
            { blocks.Add(151, new SlabBlock("Daylight Sensor", 0, 151, 0).Front(LoadResource._textureNameToIntPos["daylight_detector_side"]).Back(LoadResource._textureNameToIntPos["daylight_detector_side"]).Right(LoadResource._textureNameToIntPos["daylight_detector_side"]).Left(LoadResource._textureNameToIntPos["daylight_detector_side"]).Top(LoadResource._textureNameToIntPos["daylight_detector_side"]).Bottom(LoadResource._textureNameToIntPos["daylight_detector_side"]).InitBlock(this)); }
            { blocks.Add(152, new CubeBlock("Block of Redstone", 0, 152, 0).Front(LoadResource._textureNameToIntPos["redstone_block"]).Back(LoadResource._textureNameToIntPos["redstone_block"]).Right(LoadResource._textureNameToIntPos["redstone_block"]).Left(LoadResource._textureNameToIntPos["redstone_block"]).Top(LoadResource._textureNameToIntPos["redstone_block"]).Bottom(LoadResource._textureNameToIntPos["redstone_block"]).InitBlock(this)); }
            { blocks.Add(153, new CubeBlock("Nether Quartz Ore", 0, 153, 0).Front(LoadResource._textureNameToIntPos["quartz_ore"]).Back(LoadResource._textureNameToIntPos["quartz_ore"]).Right(LoadResource._textureNameToIntPos["quartz_ore"]).Left(LoadResource._textureNameToIntPos["quartz_ore"]).Top(LoadResource._textureNameToIntPos["quartz_ore"]).Bottom(LoadResource._textureNameToIntPos["quartz_ore"]).InitBlock(this)); }
            { blocks.Add(155, new CubeBlock("Quartz Block", 0, 155, 0).Front(LoadResource._textureNameToIntPos["quartz_block_side"]).Back(LoadResource._textureNameToIntPos["quartz_block_side"]).Right(LoadResource._textureNameToIntPos["quartz_block_side"]).Left(LoadResource._textureNameToIntPos["quartz_block_side"]).Top(LoadResource._textureNameToIntPos["quartz_block_top"]).Bottom(LoadResource._textureNameToIntPos["quartz_block_bottom"]).InitBlock(this)); }
            { blocks.Add(411, new CubeBlock("Chiseled Quartz Block", 0, 155, 1, 0).Front(LoadResource._textureNameToIntPos["quartz_block_chiseled"]).Back(LoadResource._textureNameToIntPos["quartz_block_chiseled"]).Right(LoadResource._textureNameToIntPos["quartz_block_chiseled"]).Left(LoadResource._textureNameToIntPos["quartz_block_chiseled"]).Top(LoadResource._textureNameToIntPos["quartz_block_chiseled_top"]).Bottom(LoadResource._textureNameToIntPos["quartz_block_bottom"]).InitBlock(this)); }
            { blocks.Add(667, new CubeBlock("Pillar Quartz Block", 0, 155, 2, 0).Front(LoadResource._textureNameToIntPos["quartz_block_lines"]).Back(LoadResource._textureNameToIntPos["quartz_block_lines"]).Right(LoadResource._textureNameToIntPos["quartz_block_lines"]).Left(LoadResource._textureNameToIntPos["quartz_block_lines"]).Top(LoadResource._textureNameToIntPos["quartz_block_lines_top"]).Bottom(LoadResource._textureNameToIntPos["quartz_block_bottom"]).InitBlock(this)); }
            { blocks.Add(156, new CubeBlock("Quartz Stairs", 0, 156, 0).Front(LoadResource._textureNameToIntPos["quartz_block_side"]).Back(LoadResource._textureNameToIntPos["quartz_block_side"]).Right(LoadResource._textureNameToIntPos["quartz_block_side"]).Left(LoadResource._textureNameToIntPos["quartz_block_side"]).Top(LoadResource._textureNameToIntPos["quartz_block_side"]).Bottom(LoadResource._textureNameToIntPos["quartz_block_side"]).InitBlock(this)); }
            { blocks.Add(157, new CubeBlock("Quartz Stairs", 1, 157, 0).Front(LoadResource._textureNameToIntPos["rail_activator"]).Back(LoadResource._textureNameToIntPos["rail_activator"]).Right(LoadResource._textureNameToIntPos["rail_activator"]).Left(LoadResource._textureNameToIntPos["rail_activator"]).Top(LoadResource._textureNameToIntPos["rail_activator"]).Bottom(LoadResource._textureNameToIntPos["rail_activator"]).InitBlock(this)); }
            { blocks.Add(158, new CubeBlock("Dropper", 0, 158, 0).Front(LoadResource._textureNameToIntPos["dropper_front_horizontal"]).Back(LoadResource._textureNameToIntPos["stone"]).Right(LoadResource._textureNameToIntPos["stone"]).Left(LoadResource._textureNameToIntPos["stone"]).Top(LoadResource._textureNameToIntPos["stone"]).Bottom(LoadResource._textureNameToIntPos["stone"]).InitBlock(this)); }
            { blocks.Add(159, new CubeBlock("Stained Clay (White)", 0, 159, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_white"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_white"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_white"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_white"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_white"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_white"]).InitBlock(this)); }
            { blocks.Add(415, new CubeBlock("Stained Clay (Orange)", 0, 159, 1, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_orange"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_orange"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_orange"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_orange"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_orange"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_orange"]).InitBlock(this)); }
            { blocks.Add(671, new CubeBlock("Stained Clay (Magenta)", 0, 159, 2, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_magenta"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_magenta"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_magenta"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_magenta"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_magenta"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_magenta"]).InitBlock(this)); }
            { blocks.Add(927, new CubeBlock("Stained Clay (Light Blue)", 0, 159, 3, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_light_blue"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_light_blue"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_light_blue"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_light_blue"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_light_blue"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_light_blue"]).InitBlock(this)); }
            { blocks.Add(1183, new CubeBlock("Stained Clay (Yellow)", 0, 159, 4, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_yellow"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_yellow"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_yellow"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_yellow"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_yellow"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_yellow"]).InitBlock(this)); }
            { blocks.Add(1439, new CubeBlock("Stained Clay (Lime)", 0, 159, 5, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_lime"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_lime"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_lime"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_lime"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_lime"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_lime"]).InitBlock(this)); }
            { blocks.Add(1695, new CubeBlock("Stained Clay (Pink)", 0, 159, 6, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_pink"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_pink"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_pink"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_pink"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_pink"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_pink"]).InitBlock(this)); }
            { blocks.Add(1951, new CubeBlock("Stained Clay (Gray)", 0, 159, 7, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_gray"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_gray"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_gray"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_gray"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_gray"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_gray"]).InitBlock(this)); }
            { blocks.Add(2207, new CubeBlock("Stained Clay (Light Gray)", 0, 159, 8, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_silver"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_silver"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_silver"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_silver"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_silver"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_silver"]).InitBlock(this)); }
            { blocks.Add(2463, new CubeBlock("Stained Clay (Cyan)", 0, 159, 9, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_cyan"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_cyan"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_cyan"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_cyan"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_cyan"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_cyan"]).InitBlock(this)); }
            { blocks.Add(2719, new CubeBlock("Stained Clay (Purple)", 0, 159, 10, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_purple"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_purple"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_purple"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_purple"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_purple"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_purple"]).InitBlock(this)); }
            { blocks.Add(2975, new CubeBlock("Stained Clay (Blue)", 0, 159, 11, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_blue"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_blue"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_blue"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_blue"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_blue"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_blue"]).InitBlock(this)); }
            { blocks.Add(3231, new CubeBlock("Stained Clay (Brown)", 0, 159, 12, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_brown"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_brown"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_brown"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_brown"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_brown"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_brown"]).InitBlock(this)); }
            { blocks.Add(3487, new CubeBlock("Stained Clay (Green)", 0, 159, 13, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_green"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_green"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_green"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_green"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_green"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_green"]).InitBlock(this)); }
            { blocks.Add(3743, new CubeBlock("Stained Clay (Red)", 0, 159, 14, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_red"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_red"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_red"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_red"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_red"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_red"]).InitBlock(this)); }
            { blocks.Add(3999, new CubeBlock("Stained Clay (Black)", 0, 159, 15, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_black"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_black"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_black"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_black"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_black"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_black"]).InitBlock(this)); }
            { blocks.Add(162, new CubeBlock("Acacia Wood", 0, 162, 0).Front(LoadResource._textureNameToIntPos["log_oak"]).Back(LoadResource._textureNameToIntPos["log_oak"]).Right(LoadResource._textureNameToIntPos["log_oak"]).Left(LoadResource._textureNameToIntPos["log_oak"]).Top(LoadResource._textureNameToIntPos["log_oak_top"]).Bottom(LoadResource._textureNameToIntPos["log_oak_top"]).InitBlock(this)); }
            { blocks.Add(163, new CubeBlock("Acacia Wood Stairs", 0, 163, 0).Front(LoadResource._textureNameToIntPos["hardened_clay_stained_orange"]).Back(LoadResource._textureNameToIntPos["hardened_clay_stained_orange"]).Right(LoadResource._textureNameToIntPos["hardened_clay_stained_orange"]).Left(LoadResource._textureNameToIntPos["hardened_clay_stained_orange"]).Top(LoadResource._textureNameToIntPos["hardened_clay_stained_orange"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay_stained_orange"]).InitBlock(this)); }
            { blocks.Add(164, new CubeBlock("Dark Oak Wood Stairs", 0, 164, 0).Front(LoadResource._textureNameToIntPos["wool_colored_brown"]).Back(LoadResource._textureNameToIntPos["wool_colored_brown"]).Right(LoadResource._textureNameToIntPos["wool_colored_brown"]).Left(LoadResource._textureNameToIntPos["wool_colored_brown"]).Top(LoadResource._textureNameToIntPos["wool_colored_brown"]).Bottom(LoadResource._textureNameToIntPos["wool_colored_brown"]).InitBlock(this)); }
            { blocks.Add(170, new CubeBlock("Hay Bale", 0, 170, 0).Front(LoadResource._textureNameToIntPos["hay_block_side"]).Back(LoadResource._textureNameToIntPos["hay_block_side"]).Right(LoadResource._textureNameToIntPos["hay_block_side"]).Left(LoadResource._textureNameToIntPos["hay_block_side"]).Top(LoadResource._textureNameToIntPos["hay_block_top"]).Bottom(LoadResource._textureNameToIntPos["hay_block_top"]).InitBlock(this)); }
            { blocks.Add(172, new CubeBlock("Hardened Clay", 0, 172, 0).Front(LoadResource._textureNameToIntPos["hardened_clay"]).Back(LoadResource._textureNameToIntPos["hardened_clay"]).Right(LoadResource._textureNameToIntPos["hardened_clay"]).Left(LoadResource._textureNameToIntPos["hardened_clay"]).Top(LoadResource._textureNameToIntPos["hardened_clay"]).Bottom(LoadResource._textureNameToIntPos["hardened_clay"]).InitBlock(this)); }
            { blocks.Add(174, new CubeBlock("Packed Ice", 0, 174, 0).Front(LoadResource._textureNameToIntPos["ice"]).Back(LoadResource._textureNameToIntPos["ice"]).Right(LoadResource._textureNameToIntPos["ice"]).Left(LoadResource._textureNameToIntPos["ice"]).Top(LoadResource._textureNameToIntPos["ice"]).Bottom(LoadResource._textureNameToIntPos["ice"]).InitBlock(this)); }
            { blocks.Add(173, new CubeBlock("Block of Coal", 0, 173, 0).Front(LoadResource._textureNameToIntPos["coal_block"]).Back(LoadResource._textureNameToIntPos["coal_block"]).Right(LoadResource._textureNameToIntPos["coal_block"]).Left(LoadResource._textureNameToIntPos["coal_block"]).Top(LoadResource._textureNameToIntPos["coal_block"]).Bottom(LoadResource._textureNameToIntPos["coal_block"]).InitBlock(this)); }
            { blocks.Add(175, new CrossBlock("Rose Bush", 1, 175, 0).Face(LoadResource._textureNameToIntPos["flower_rose"]).InitBlock(this)); }
        }
    }
}
