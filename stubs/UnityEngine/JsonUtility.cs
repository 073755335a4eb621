// Stand-in for the Unity engine: JsonUtility over System.Text.Json (the serialized fields only, as Unity: public or [SerializeField], not [NonSerialized]).
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_Options = MakeOptions();

        static JsonSerializerOptions MakeOptions()
        {
            var resolver = new DefaultJsonTypeInfoResolver();
            resolver.Modifiers.Add(FieldsOnly);
            return new JsonSerializerOptions
            {
                IncludeFields = true,
                NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals,
                TypeInfoResolver = resolver,
            };
        }

        // Unity writes fields, never properties; private [SerializeField] fields count; any type can be made without a constructor.
        static void FieldsOnly(JsonTypeInfo info)
        {
            // Only object contracts are rewritten, so Dictionary fields are still written and read
            // here, while Unity's serializer skips them.
            if (info.Kind != JsonTypeInfoKind.Object) return;
            info.Properties.Clear();
            for (Type t = info.Type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (Engine.NotSerialized(f) || f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))) continue;
                    FieldInfo field = f;
                    JsonPropertyInfo p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                    p.Get = o => field.GetValue(o);
                    p.Set = (o, v) => field.SetValue(o, v);
                    info.Properties.Add(p);
                }
            if (info.CreateObject == null && !info.Type.IsAbstract && !info.Type.IsValueType)
            {
                Type type = info.Type;
                info.CreateObject = () => RuntimeHelpers.GetUninitializedObject(type);
            }
        }

        public static string ToJson(object obj)
        {
            if (obj == null) return "";
            return JsonSerializer.Serialize(obj, obj.GetType(), s_Options);
        }

        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json)) return default(T);
            // Top-level arrays and primitives are accepted here; Unity's FromJson throws an
            // ArgumentException unless the JSON represents an object type.
            return JsonSerializer.Deserialize<T>(json, s_Options);
        }
    }
}
