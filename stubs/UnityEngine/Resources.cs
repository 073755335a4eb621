// Stand-in for the Unity engine: Resources, reading the files under <output>/Resources (text, prefab JSON, blank textures, materials).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] TextExtensions = { ".json", ".txt", ".bytes" };
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string dir = ResolveDir(Path.GetDirectoryName(path.Replace('\\', '/')));
            if (dir == null) return null;
            string stem = Path.GetFileName(path);
            foreach (string file in Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == stem))
            {
                Object o = FromFile(file, systemTypeInstance);
                if ((object)o != null) return o;
            }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string dir = ResolveDir((path ?? "").Replace('\\', '/').Trim('/'));
            // A path that names a file rather than a folder gives an empty array in this stub,
            // whereas Unity's LoadAll returns the assets inside that file.
            if (dir == null) return new Object[0];
            var result = new List<Object>();
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                Object o = FromFile(file, systemTypeInstance);
                if ((object)o != null) result.Add(o);
            }
            return result.ToArray();
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            // This stub only drops the asset from the cache, so the next Load reads a new object
            // from the file. Unity instead rejects GameObjects and components here with an error.
            foreach (var kv in s_Loaded.Where(kv => ReferenceEquals(kv.Value, assetToUnload)).ToList()) s_Loaded.Remove(kv.Key);
        }

        internal static void Clear() { s_Loaded.Clear(); }

        // folder under Resources
        static string ResolveDir(string relative)
        {
            string dir = Path.Combine(Root, relative);
            return Directory.Exists(dir) ? dir : null;
        }

        // the asset in a file, when it is of the type asked for; loaded once and kept
        static Object FromFile(string file, Type type)
        {
            if (!s_Loaded.TryGetValue(file, out Object asset))
            {
                asset = Read(file);
                if ((object)asset == null) return null;
                asset.name = Path.GetFileNameWithoutExtension(file);
                s_Loaded[file] = asset;
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        static Object Read(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (ext == ".prefab") return ReadPrefab(file);
            if (TextExtensions.Contains(ext)) return new TextAsset(File.ReadAllBytes(file));
            if (ext == ".png") return ReadTexture(file);
            // The material file's contents are ignored here, and an empty Material is returned,
            // unlike Unity, which loads the material's shader and properties.
            if (ext == ".mat") return new Material();
            // Any other extension gives null in this stub, while Unity also loads audio, models
            // and its other imported asset kinds.
            return null;
        }

        // A blank texture with the size in the PNG header (2x2 when there is none).
        static Texture2D ReadTexture(string file)
        {
            int w = 2, h = 2;
            byte[] head = new byte[24];
            using (var s = File.OpenRead(file))
                if (s.Read(head, 0, 24) == 24 && head[1] == 'P' && head[2] == 'N' && head[3] == 'G')
                {
                    w = (head[16] << 24) | (head[17] << 16) | (head[18] << 8) | head[19];
                    h = (head[20] << 24) | (head[21] << 16) | (head[22] << 8) | head[23];
                }
            // The texture has the PNG's size but none of its pixels, unlike Unity, which loads the
            // image itself.
            return new Texture2D(Math.Max(w, 1), Math.Max(h, 1));
        }

        // Prefab JSON: {"name":"X","tag":"Untagged","position":[x,y,z],"components":["TypeName",...],"children":[ ... ]}.
        // The result is a template outside the scene, as StandIn.Prefab makes one.
        static GameObject ReadPrefab(string file)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                return StandIn.Prefab(Path.GetFileNameWithoutExtension(file), root => BuildNode(root, doc.RootElement, file));
        }

        static void BuildNode(GameObject go, JsonElement e, string file)
        {
            if (e.TryGetProperty("name", out JsonElement n)) go.name = n.GetString();
            if (e.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
            if (e.TryGetProperty("position", out JsonElement p)) go.transform.localPosition = Vec(p);
            if (e.TryGetProperty("components", out JsonElement comps))
                foreach (JsonElement c in comps.EnumerateArray())
                {
                    Type t = FindType(c.GetString());
                    if (t == null) Debug.LogError("Prefab " + file + ": no component type " + c.GetString());
                    else go.AddComponent(t);
                }
            if (e.TryGetProperty("children", out JsonElement children))
                foreach (JsonElement c in children.EnumerateArray())
                {
                    var child = new GameObject(Path.GetFileNameWithoutExtension(file));
                    child.transform.SetParentRaw(go.transform);
                    BuildNode(child, c, file);
                }
        }

        static Vector3 Vec(JsonElement a)
        {
            var v = new Vector3();
            int i = 0;
            foreach (JsonElement x in a.EnumerateArray()) { if (i < 3) v[i] = x.GetSingle(); i++; }
            return v;
        }

        // a component type by its full name, in any loaded assembly
        internal static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out Type found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                found = a.GetType(name, false);
                if (found != null && typeof(Component).IsAssignableFrom(found)) break;
                found = null;
            }
            if (found != null) s_Types[name] = found;
            return found;
        }
    }
}
