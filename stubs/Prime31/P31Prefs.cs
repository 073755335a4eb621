// Stand-in for Prime31's iCloud plugin: P31Prefs, the iCloud key-value store. The "cloud" is a JSON file
// (iCloud.json) beside the PlayerPrefs file, so what one run uploads a later run can download again.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
    public static class P31Prefs
    {
        static string StorePath
        {
            get
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(StandIn.PlayerPrefsPath));
                return Path.Combine(folder, "iCloud.json");
            }
        }

        static Dictionary<string, JsonElement> Load()
        {
            string path = StorePath;
            if (!File.Exists(path))
            {
                return new Dictionary<string, JsonElement>();
            }
            return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
                ?? new Dictionary<string, JsonElement>();
        }

        static void Save(Dictionary<string, JsonElement> store)
        {
            string path = StorePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonSerializer.Serialize(store));
        }

        public static bool hasKey(string key)
        {
            return Load().ContainsKey(key);
        }

        public static void setDictionary(string key, IDictionary dictionary)
        {
            var store = Load();
            store[key] = JsonSerializer.SerializeToElement(dictionary);
            Save(store);
        }

        // The stored dictionary with its values as plain objects (string, int, long, double, bool,
        // nested Hashtable); null when the key is missing or holds no dictionary.
        public static IDictionary getDictionary(string key)
        {
            JsonElement element;
            if (!Load().TryGetValue(key, out element) || element.ValueKind != JsonValueKind.Object)
            {
                return null;
            }
            return (IDictionary)FromJson(element);
        }

        // Every write already lands in the file; true tells the caller the store is in step.
        public static bool synchronize()
        {
            return true;
        }

        static object FromJson(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    var table = new Hashtable();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        table[property.Name] = FromJson(property.Value);
                    }
                    return table;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    int i;
                    long l;
                    if (element.TryGetInt32(out i))
                    {
                        return i;
                    }
                    if (element.TryGetInt64(out l))
                    {
                        return l;
                    }
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
