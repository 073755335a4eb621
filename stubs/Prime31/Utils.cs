// Stand-in for Prime31's plugin helpers: Utils.logObject prints an object, a dictionary entry by entry.
using System.Collections;
using System.Text;
using UnityEngine;

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            var dictionary = obj as IDictionary;
            if (dictionary == null)
            {
                Debug.Log(obj == null ? "null" : obj.ToString());
                return;
            }
            var text = new StringBuilder("{\n");
            foreach (DictionaryEntry entry in dictionary)
            {
                text.Append("  ").Append(entry.Key).Append(": ").Append(entry.Value).Append("\n");
            }
            Debug.Log(text.Append("}").ToString());
        }
    }
}
