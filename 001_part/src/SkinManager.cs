using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skins the Home screen pages through, in the order of UserDataKit.AllSkinNameList.
/// </summary>
public class SkinManager : MonoBehaviour
{
    public List<Texture2D> m_SkinTextures = new List<Texture2D>();

    void Awake()
    {
        SkinsManager.LoadSkins();
        UIHomeDirector homeDirector = GetComponent<UIHomeDirector>();
        foreach (string skinName in UserDataKit.AllSkinNameList)
        {
            m_SkinTextures.Add(SkinsManager.GetLocalSkin(homeDirector.GetPlayerPrefSkinName(skinName)));
        }
    }

    public Texture2D GetSkinTexture(string name)
    {
        return m_SkinTextures.Find(one => one.name == name);
    }
}
