// Stand-in for the Unity engine: asset types as data holders (Texture2D, Material, Mesh, AudioClip, TextAsset); nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum FilterMode { Point = 0, Bilinear = 1 }

    public abstract class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public sealed class Texture2D : Texture
    {
        Color[] m_Pixels;   // made on first use: blank textures cost nothing

        public Texture2D(int width, int height) { base.width = width; base.height = height; }

        Color[] Pixels
        {
            get
            {
                if (m_Pixels == null || m_Pixels.Length != width * height)
                {
                    m_Pixels = new Color[width * height];
                    for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = Color.white;
                }
                return m_Pixels;
            }
        }

        /// <summary>
        /// Private in this stub, as is SetPixel below, whereas Unity's Texture2D makes both
        /// GetPixel and SetPixel public; code outside this class can only use GetPixels and
        /// SetPixels.
        /// </summary>
        Color GetPixel(int x, int y)
        {
            x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1);
            return Pixels[y * width + x];
        }
        void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            Pixels[y * width + x] = color;
        }
        public Color[] GetPixels() { return (Color[])Pixels.Clone(); }
        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != width * height) throw new ArgumentException("Array size must be at least width*height");
            m_Pixels = (Color[])colors.Clone();
        }
        internal override Object CloneAsset()
        {
            var t = (Texture2D)base.CloneAsset();
            t.m_Pixels = (Color[])m_Pixels?.Clone();
            return t;
        }

        /// <summary>
        /// Empty in this stub, while Unity's Apply uploads the changed pixels to the GPU. Here the
        /// pixels live only in the managed array, so GetPixels already sees every SetPixels without
        /// this call.
        /// </summary>
        public void Apply() { }
        void Resize(int width, int height) { base.width = width; base.height = height; m_Pixels = null; }

        // Shelf packing in the given order; the atlas grows to a power of two up to maxSize and is scaled down to fit it.
        // A null texture gets an empty rect. Returns the UV rects (0..1).
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
        {
            int n = textures.Length;
            var pos = new Vector2[n];
            int x = 0, y = 0, rowH = 0, usedW = 0, limit = Math.Max(maximumAtlasSize, 1);
            for (int i = 0; i < n; i++)
            {
                Texture2D t = textures[i];
                if (t == null) continue;
                if (x > 0 && x + t.width > limit) { x = 0; y += rowH + padding; rowH = 0; }
                pos[i] = new Vector2(x, y);
                x += t.width + padding;
                rowH = Math.Max(rowH, t.height);
                usedW = Math.Max(usedW, x - padding);
            }
            int usedH = y + rowH;
            int w = 1, h = 1;
            while (w < usedW) w <<= 1;
            while (h < usedH) h <<= 1;
            float scale = Math.Min(1f, Math.Min((float)limit / w, (float)limit / h));
            int aw = Math.Max(1, (int)(w * scale)), ah = Math.Max(1, (int)(h * scale));
            Resize(aw, ah);
            var rects = new Rect[n];
            for (int i = 0; i < n; i++)
            {
                Texture2D t = textures[i];
                if (t == null) continue;
                int px = (int)(pos[i].x * scale), py = (int)(pos[i].y * scale);
                int tw = (int)(t.width * scale), th = (int)(t.height * scale);
                for (int j = 0; j < th; j++)
                    for (int k = 0; k < tw; k++)
                        SetPixel(px + k, py + j, t.GetPixel((int)(k / scale), (int)(j / scale)));
                rects[i] = new Rect((float)px / aw, (float)py / ah, (float)tw / aw, (float)th / ah);
            }
            return rects;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        internal Material() { }
        public Material(Material source)
        {
            name = source.name;
            foreach (var kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
            foreach (var kv in source.m_Textures) m_Textures[kv.Key] = kv.Value;
        }

        internal override Object CloneAsset() { return new Material(this); }

        /// <summary>
        /// Getter only in this stub, while Unity's Material.color can also be set. Unity's
        /// SetTexture and GetTexture are public, but here they are private and reachable only
        /// through mainTexture.
        /// </summary>
        public Color color { get { return GetColor("_Color"); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetColor(string propertyName, Color value) { m_Colors[propertyName] = value; }
        public Color GetColor(string propertyName) { return m_Colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
        void SetTexture(string propertyName, Texture value) { m_Textures[propertyName] = value; }
        Texture GetTexture(string propertyName) { return m_Textures.TryGetValue(propertyName, out Texture t) ? t : null; }
    }

    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        Vector3[] m_Normals = new Vector3[0];
        Vector2[] m_UV = new Vector2[0];
        Color[] m_Colors = new Color[0];
        int[] m_Triangles = new int[0];

        public Mesh() { }

        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = (Vector3[])(value ?? new Vector3[0]).Clone(); } }
        public Vector3[] normals { get { return (Vector3[])m_Normals.Clone(); } set { m_Normals = (Vector3[])(value ?? new Vector3[0]).Clone(); } }
        public Vector2[] uv { get { return (Vector2[])m_UV.Clone(); } set { m_UV = (Vector2[])(value ?? new Vector2[0]).Clone(); } }
        public Color[] colors { get { return (Color[])m_Colors.Clone(); } set { m_Colors = (Color[])(value ?? new Color[0]).Clone(); } }
        /// <summary>
        /// Setting triangles is not checked against the vertex count here. Unity rejects indices
        /// that point past the vertices and logs an error.
        /// </summary>
        public int[] triangles { get { return (int[])m_Triangles.Clone(); } set { m_Triangles = (int[])(value ?? new int[0]).Clone(); } }
        public int subMeshCount { get; set; } = 1;

        public void Clear()
        {
            m_Vertices = new Vector3[0]; m_Normals = new Vector3[0]; m_UV = new Vector2[0]; m_Colors = new Color[0]; m_Triangles = new int[0];
        }
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public string text
        {
            get
            {
                int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
            }
        }
        public override string ToString() { return text; }
    }
}
