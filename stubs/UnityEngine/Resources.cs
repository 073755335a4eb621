// Stand-in for the Unity engine: Resources, reading the files under <output>/Resources (text, prefab JSON, blank textures, materials, clips).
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
        static readonly string[] TextExtensions = { ".json", ".txt", ".bytes", ".csv", ".xml" };
        static readonly string[] TextureExtensions = { ".png", ".jpg", ".jpeg" };
        static readonly string[] AudioExtensions = { ".wav", ".mp3", ".ogg" };
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string dir = ResolveDir(Path.GetDirectoryName(path.Replace('\\', '/')));
            if (dir == null) return null;
            string stem = Path.GetFileName(path);
            var candidates = Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta", StringComparison.Ordinal)).ToList();
            var matches = candidates.Where(f => Path.GetFileNameWithoutExtension(f) == stem).ToList();
            if (matches.Count == 0) matches = candidates.Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), stem, StringComparison.OrdinalIgnoreCase)).ToList();
            foreach (string file in matches.OrderBy(Rank))
            {
                Object o = FromFile(file, systemTypeInstance);
                if ((object)o != null) return o;
            }
            return null;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string dir = ResolveDir((path ?? "").Replace('\\', '/').Trim('/'));
            if (dir == null) return new Object[0];
            var result = new List<Object>();
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                if (file.EndsWith(".meta", StringComparison.Ordinal)) continue;
                Object o = FromFile(file, systemTypeInstance);
                if ((object)o != null) result.Add(o);
            }
            return result.ToArray();
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var kv in s_Loaded.Where(kv => ReferenceEquals(kv.Value, assetToUnload)).ToList()) s_Loaded.Remove(kv.Key);
        }

        internal static void Clear() { s_Loaded.Clear(); }

        static int Rank(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            return ext == ".prefab" ? 0 : TextExtensions.Contains(ext) ? 1 : TextureExtensions.Contains(ext) ? 2 : ext == ".mat" ? 3 : 4;
        }

        // folder under Resources, matched exactly or else ignoring case
        static string ResolveDir(string relative)
        {
            string dir = Root;
            if (!Directory.Exists(dir)) return null;
            if (string.IsNullOrEmpty(relative)) return dir;
            foreach (string part in relative.Split('/'))
            {
                if (part.Length == 0) continue;
                string next = Path.Combine(dir, part);
                if (!Directory.Exists(next))
                    next = Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase));
                if (next == null) return null;
                dir = next;
            }
            return dir;
        }

        // the asset in a file, when it is (or holds) the type asked for; loaded once and kept
        static Object FromFile(string file, Type type)
        {
            if (!s_Loaded.TryGetValue(file, out Object asset))
            {
                asset = Read(file);
                if ((object)asset == null) return null;
                asset.name = Path.GetFileNameWithoutExtension(file);
                s_Loaded[file] = asset;
            }
            if (type.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return null;
        }

        static Object Read(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (ext == ".prefab") return ReadPrefab(file);
            if (TextExtensions.Contains(ext)) return new TextAsset(File.ReadAllBytes(file));
            if (TextureExtensions.Contains(ext)) return ReadTexture(file);
            if (ext == ".mat") return new Material();
            if (AudioExtensions.Contains(ext)) return new AudioClip();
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
            return new Texture2D(Math.Max(w, 1), Math.Max(h, 1));
        }

        // Prefab JSON: {"name":"X","tag":"Untagged","position":[x,y,z],"components":["TypeName",...],"children":[ ... ]}
        // (optional: "active", "layer", "rotation" as Euler angles, "scale"). The result is a template outside the scene.
        static GameObject ReadPrefab(string file)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                Engine.s_AssetDepth++;
                try
                {
                    GameObject root = BuildNode(doc.RootElement, file);
                    foreach (GameObject go in root.transform.Tree().ToList())
                        foreach (Component c in go.m_Components.ToArray()) Engine.Fill(c);
                    return root;
                }
                finally { Engine.s_AssetDepth--; }
            }
        }

        static GameObject BuildNode(JsonElement e, string file)
        {
            var go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : Path.GetFileNameWithoutExtension(file));
            if (e.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
            if (e.TryGetProperty("layer", out JsonElement layer)) go.layer = layer.ValueKind == JsonValueKind.String ? LayerMask.NameToLayer(layer.GetString()) : layer.GetInt32();
            if (e.TryGetProperty("active", out JsonElement active)) go.m_ActiveSelf = active.GetBoolean();
            if (e.TryGetProperty("position", out JsonElement p)) go.transform.localPosition = Vec(p);
            if (e.TryGetProperty("rotation", out JsonElement r)) go.transform.localEulerAngles = Vec(r);
            if (e.TryGetProperty("scale", out JsonElement s)) go.transform.localScale = Vec(s);
            if (e.TryGetProperty("components", out JsonElement comps))
                foreach (JsonElement c in comps.EnumerateArray())
                {
                    Type t = FindType(c.GetString());
                    if (t == null) Debug.LogError("Prefab " + file + ": no component type " + c.GetString());
                    else go.AddComponent(t);
                }
            if (e.TryGetProperty("children", out JsonElement children))
                foreach (JsonElement c in children.EnumerateArray())
                    BuildNode(c, file).transform.SetParentRaw(go.transform);
            return go;
        }

        static Vector3 Vec(JsonElement a)
        {
            var v = new Vector3();
            int i = 0;
            foreach (JsonElement x in a.EnumerateArray()) { if (i < 3) v[i] = x.GetSingle(); i++; }
            return v;
        }

        // a component type by full or short name, in any loaded assembly
        internal static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out Type found)) return found;
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null)
                foreach (AssemblyName an in entry.GetReferencedAssemblies())
                    try { Assembly.Load(an); } catch (Exception) { }
            Assembly[] all = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly a in all)
            {
                found = a.GetType(name, false);
                if (found != null && typeof(Component).IsAssignableFrom(found)) break;
                found = null;
            }
            if (found == null)
                foreach (Assembly a in all)
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(x => x != null).ToArray(); }
                    found = types.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
                    if (found != null) break;
                }
            if (found != null) s_Types[name] = found;
            return found;
        }
    }
}
