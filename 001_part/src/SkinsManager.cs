using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player skins, armour and leg textures, loaded from Resources by texture name, and the
/// material the player models are drawn with.
/// </summary>
public static class SkinsManager
{
    private const string SkinsPath = "Textures/Skins";
    private const string ArmorsPath = "Textures/Armors";
    private const string LegsPath = "Textures/Legs";
    private const string PlayerMaterialPath = "Materials/Player/Player";

    private static Dictionary<string, Texture2D> _skins = new Dictionary<string, Texture2D>();
    private static Dictionary<string, Texture2D> _armors = new Dictionary<string, Texture2D>();
    private static Dictionary<string, Texture2D> _legs = new Dictionary<string, Texture2D>();
    private static Material _playerMaterial;

    public static Texture2D defaultSkin;
    public static Texture2D defaultArmor;
    public static Texture2D defaultLeg;

    public static void LoadSkins()
    {
        _skins = LoadTextures(SkinsPath);
        _armors = LoadTextures(ArmorsPath);
        _legs = LoadTextures(LegsPath);
        _playerMaterial = Resources.Load(PlayerMaterialPath) as Material;

        defaultSkin = GetLocalSkin("skin001");
        defaultArmor = GetLocalArmor("chain_1");
        defaultLeg = GetLocalLeg("chain_2");
    }

    /// <summary>
    /// Each model gets its own copy, so a skin or a hit flash on one player leaves the others as
    /// they are.
    /// </summary>
    public static Material playerMaterial
    {
        get
        {
            return new Material(_playerMaterial);
        }
    }

    public static Texture2D GetLocalSkin(string name)
    {
        return GetTexture(_skins, name);
    }

    public static Texture2D GetLocalArmor(string name)
    {
        return GetTexture(_armors, name);
    }

    public static Texture2D GetLocalLeg(string name)
    {
        return GetTexture(_legs, name);
    }

    public static Texture2D GetRemoteSkin(string name)
    {
        return GetTexture(_skins, name);
    }

    private static Dictionary<string, Texture2D> LoadTextures(string folder)
    {
        Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
        foreach (Object one in Resources.LoadAll(folder, typeof(Texture2D)))
        {
            textures[one.name] = (Texture2D)one;
        }
        return textures;
    }

    private static Texture2D GetTexture(Dictionary<string, Texture2D> textures, string name)
    {
        Texture2D texture;
        textures.TryGetValue(name, out texture);
        return texture;
    }
}
