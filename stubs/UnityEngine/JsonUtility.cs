// Stand-in for the Unity engine: JsonUtility.FromJson (public and [SerializeField] fields, case-sensitive; missing keys keep defaults).
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        /// <summary>
        /// Top-level arrays and primitives are read here; Unity's FromJson throws unless the JSON
        /// is an object.
        /// </summary>
        public static T FromJson<T>(string json) => (T)Read(JsonDocument.Parse(json).RootElement, typeof(T));

        static object Read(JsonElement e, Type t)
        {
            if (e.ValueKind == JsonValueKind.Null) return null;
            if (t == typeof(string)) return e.GetString();
            if (t == typeof(bool)) return e.GetBoolean();
            if (t.IsPrimitive) return Convert.ChangeType(e.GetDecimal(), t, CultureInfo.InvariantCulture);
            if (t.IsArray) return Resources.List(t, e.EnumerateArray().Select(x => Read(x, t.GetElementType())));
            var o = Activator.CreateInstance(t, true);
            foreach (var p in e.EnumerateObject())
                if (Object.SerializedFields(t, false).FirstOrDefault(f => f.Name == p.Name) is { } f) f.SetValue(o, Read(p.Value, f.FieldType));
            return o;
        }
    }
}
