// Stand-in for the Unity engine: JsonUtility.FromJson (public and [SerializeField] fields, case-sensitive; missing keys keep defaults).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => (T)Read(JsonDocument.Parse(json).RootElement, typeof(T));

        static object Read(JsonElement e, Type t)
        {
            if (e.ValueKind == JsonValueKind.Null) return null;
            if (t == typeof(string)) return e.GetString();
            if (t == typeof(bool)) return e.GetBoolean();
            if (t.IsEnum) return Enum.ToObject(t, e.GetInt32());
            if (t.IsPrimitive) return Convert.ChangeType(e.GetDecimal(), t, CultureInfo.InvariantCulture);
            if (t.IsArray)
            {
                var items = e.EnumerateArray().Select(x => Read(x, t.GetElementType())).ToArray();
                var a = Array.CreateInstance(t.GetElementType(), items.Length);
                items.CopyTo(a, 0);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (var x in e.EnumerateArray()) l.Add(Read(x, t.GetGenericArguments()[0]));
                return l;
            }
            var o = Activator.CreateInstance(t, true);
            foreach (var p in e.EnumerateObject())
                for (var b = t; b != null; b = b.BaseType)
                    if (b.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is { } f
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)))
                    {
                        f.SetValue(o, Read(p.Value, f.FieldType));
                        break;
                    }
            return o;
        }
    }
}
