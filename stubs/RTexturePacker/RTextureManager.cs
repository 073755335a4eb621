// Stand-in for the RTexturePacker runtime texture packer: packs every texture of a Resources folder into one
// atlas and keeps where each landed as a UV rectangle (origin bottom left, as Unity's texture space).
using System.Collections.Generic;
using UnityEngine;

namespace RTexturePacker
{
    public class RTextureManager
    {
        public Texture2D Atlas { get; private set; }
        // Texture name to its rectangle in the atlas, in UV units (0 to 1).
        public Dictionary<string, Rect> TextureUvs { get; private set; }

        public RTextureManager(string folder)
        {
            TextureUvs = new Dictionary<string, Rect>();
            var textures = new List<Texture2D>(Resources.LoadAll<Texture2D>(folder));
            // Tallest first, so each shelf is as high as its first texture; names break ties.
            textures.Sort((a, b) => a.height != b.height ? b.height.CompareTo(a.height) : string.CompareOrdinal(a.name, b.name));

            int area = 0, widest = 1;
            foreach (Texture2D texture in textures)
            {
                area += texture.width * texture.height;
                widest = Mathf.Max(widest, texture.width);
            }
            int width = NextPowerOfTwo(Mathf.Max(widest, Mathf.CeilToInt(Mathf.Sqrt(area))));

            // Shelf packing: left to right along a shelf, a new shelf above when the row is full.
            var places = new List<(int x, int y)>();
            int x = 0, y = 0, shelfHeight = 0;
            foreach (Texture2D texture in textures)
            {
                if (x + texture.width > width)
                {
                    x = 0;
                    y += shelfHeight;
                    shelfHeight = 0;
                }
                places.Add((x, y));
                x += texture.width;
                shelfHeight = Mathf.Max(shelfHeight, texture.height);
            }
            int height = NextPowerOfTwo(Mathf.Max(1, y + shelfHeight));

            var pixels = new Color[width * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = Color.clear;
            }
            for (int i = 0; i < textures.Count; i++)
            {
                Texture2D texture = textures[i];
                int left = places[i].x, bottom = places[i].y;
                Color[] source = texture.GetPixels();
                for (int row = 0; row < texture.height; row++)
                {
                    for (int col = 0; col < texture.width; col++)
                    {
                        pixels[(bottom + row) * width + left + col] = source[row * texture.width + col];
                    }
                }
                TextureUvs[texture.name] = new Rect((float)left / width, (float)bottom / height, (float)texture.width / width, (float)texture.height / height);
            }

            Atlas = new Texture2D(width, height);
            Atlas.name = folder;
            Atlas.SetPixels(pixels);
            Atlas.Apply();
        }

        static int NextPowerOfTwo(int value)
        {
            int power = 1;
            while (power < value)
            {
                power *= 2;
            }
            return power;
        }
    }
}
