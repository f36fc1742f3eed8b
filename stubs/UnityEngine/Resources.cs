// Stand-in for the Unity engine: Resources, TextAsset and the loader of prefabs in the plain form (DESIGN.md).
// Loader details: a reference value names a child path of the object carrying the component; a null serialized field of an
// asset type (Sprite, AudioClip, Material...) gets a blank instance; null serialized lists and arrays become empty; an
// unknown TypeName is logged and its line skipped; values are URL-escaped (a space is %20); a vector or colour value is its
// comma-separated floats; a list of structs names, for each element, the child carrying its engine-object field. A line
// `child/path:TypeName ...` puts the component on that child, `GameObject active=false` sets the active flag, `.` is the object itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using StandIn;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal TextAsset(string text) => this.text = text;
        public string text { get; }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest(Object asset) => this.asset = asset;
        public Object asset { get; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new();
        static readonly Dictionary<string, Type> types = new();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static ResourceRequest LoadAsync(string path, Type systemTypeInstance) => new(Load(path, systemTypeInstance));
        /// <summary>
        /// Unloads nothing here; the returned operation only stands in for Unity's unloading of
        /// unreferenced assets.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new();

        public static Object Load(string path, Type systemTypeInstance)
        {
            var t = systemTypeInstance;
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            bool any = t == typeof(Object);
            if ((any || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) && File.Exists(file + ".prefab"))
            {
                if (!cache.TryGetValue(path, out var o) || !o) cache[path] = o = Prefab(File.ReadAllLines(file + ".prefab"), Path.GetFileName(path));
                return any || t == typeof(GameObject) ? o : ((GameObject)o).GetComponent(t);
            }
            // Only .json and .txt files become TextAssets here, whereas Unity also accepts other
            // text extensions such as .bytes, .xml and .csv.
            if (any || t == typeof(TextAsset))
                return new[] { ".json", ".txt" }.Where(e => File.Exists(file + e))
                    .Select(e => new TextAsset(File.ReadAllText(file + e)) { _name = Path.GetFileName(path) }).FirstOrDefault();
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) return null;
            var key = t.FullName + ":" + path;
            // A missing asset of any other type is made blank and cached under its type and path,
            // so Load never gives null for it, whereas Unity returns null when no such resource
            // exists.
            if (!cache.TryGetValue(key, out var a) || !a) (cache[key] = a = Create(t))._name = Path.GetFileName(path);
            return a;
        }

        internal static Type FindType(string name)
        {
            if (!types.TryGetValue(name, out var t))
                types[name] = t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                    .FirstOrDefault(x => x.Name == name && (typeof(Component).IsAssignableFrom(x) || typeof(StateMachineBehaviour).IsAssignableFrom(x)));
            return t;
        }

        // A blank asset (or state machine behaviour) with its own serialized engine-object fields filled.
        internal static Object Create(Type t)
        {
            var o = (Object)(t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t));
            Player.offstage++;
            try { Fill(o, null, new()); }
            finally { Player.offstage--; }
            return o;
        }

        internal static GameObject Prefab(IEnumerable<string> lines, string name)
        {
            Player.offstage++;
            try
            {
                var root = new GameObject(name);
                var refs = new List<(object target, GameObject at, MemberInfo member, Type type, string value)>();
                foreach (var line in lines)
                {
                    var tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (tokens.Length == 0 || tokens[0].StartsWith('#')) continue;
                    int colon = tokens[0].LastIndexOf(':');
                    var go = colon < 0 ? root : Child(root, tokens[0][..colon]);
                    var typeName = tokens[0][(colon + 1)..];
                    object target = go;
                    if (typeName != "GameObject")
                    {
                        var type = FindType(typeName);
                        if (type == null) { Debug.LogError($"Prefab {name}: no component type {typeName}"); continue; }
                        target = go.GetComponent(type) ?? go.AddComponent(type);
                    }
                    foreach (var kv in tokens.Skip(1))
                    {
                        var (key, value) = (kv[..kv.IndexOf('=')], Uri.UnescapeDataString(kv[(kv.IndexOf('=') + 1)..]));
                        if (target is GameObject && key == "active") { go.activeSelf = bool.Parse(value); continue; }
                        var m = Member(target.GetType(), key) ?? throw new InvalidOperationException($"Prefab {name}: {typeName} has no {key}");
                        var mt = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
                        if (typeof(Object).IsAssignableFrom(mt) || typeof(Object).IsAssignableFrom(Element(mt) ?? typeof(string)) || RefField(Element(mt)) != null) refs.Add((target, go, m, mt, value));
                        else SetMember(target, m, Parse(value, mt));
                    }
                }
                foreach (var (target, at, m, mt, value) in refs)
                {
                    var et = Element(mt);
                    if (et == null) SetMember(target, m, Carry(Child(at, value), mt));
                    else if (RefField(et) is { } rf) SetMember(target, m, List(mt, value.Split(',').Select(p => { var e = Activator.CreateInstance(et); rf.SetValue(e, Carry(Child(at, p), rf.FieldType)); return e; })));
                    else SetMember(target, m, List(mt, Enumerable.Range(0, int.Parse(value)).Select(i => Carry(Child(at, m.Name + i), et))));
                }
                foreach (var g in root.Tree().ToList())
                    foreach (var c in g.components.ToList()) Fill(c, g, new() { c.GetType() });
                return root;
            }
            finally { Player.offstage--; }
        }

        static MemberInfo Member(Type t, string name)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (; t != null; t = t.BaseType)
                if (((MemberInfo)t.GetField(name, all) ?? t.GetProperty(name, all)) is { } m) return m;
            return null;
        }

        static void SetMember(object target, MemberInfo m, object value)
        {
            if (m is FieldInfo f) f.SetValue(target, value);
            else ((PropertyInfo)m).SetValue(target, value);
        }

        static FieldInfo RefField(Type t) => t is { IsValueType: true } ? t.GetFields().FirstOrDefault(f => typeof(Object).IsAssignableFrom(f.FieldType)) : null;

        internal static Type Element(Type t) => t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        // A list or array of type t holding the items.
        internal static object List(Type t, IEnumerable<object> items)
        {
            var l = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(Element(t)));
            foreach (var i in items) l.Add(i);
            if (!t.IsArray) return l;
            var a = Array.CreateInstance(Element(t), l.Count);
            l.CopyTo(a, 0);
            return a;
        }

        static object Parse(string v, Type t) =>
            t == typeof(string) ? v
            : t.IsEnum ? Enum.Parse(t, v)
            : Element(t) == typeof(string) ? List(t, v.Split(','))
            : t.IsValueType && !t.IsPrimitive ? Activator.CreateInstance(t, v.Split(',').Select(x => (object)float.Parse(x, CultureInfo.InvariantCulture)).ToArray())
            : Convert.ChangeType(v, t, CultureInfo.InvariantCulture);

        static GameObject Child(GameObject at, string path)
        {
            foreach (var part in path.Split('/'))
            {
                if (part == ".") continue;
                var next = at.transform.children.FirstOrDefault(c => c.gameObject._name == part)?.gameObject;
                if (next == null) (next = new GameObject(part)).transform.SetParent(at.transform, false);
                at = next;
            }
            return at;
        }

        static Object Carry(GameObject g, Type t) =>
            t == typeof(GameObject) ? g
            : !typeof(Component).IsAssignableFrom(t) ? Create(t)
            : g.GetComponent(t) ?? g.AddComponent(t);

        // Fills null public or [SerializeField] fields of engine-object types with blank placeholders (children named after the field).
        static void Fill(object owner, GameObject at, HashSet<Type> path)
        {
            // Unity leaves an unassigned object field null; here such fields of a loaded prefab or
            // created asset get placeholders, so code that checks them for null sees a live
            // object.
            foreach (var f in Object.SerializedFields(owner.GetType(), false))
            {
                var ft = f.FieldType;
                if (Element(ft) != null && f.GetValue(owner) == null) f.SetValue(owner, List(ft, Enumerable.Empty<object>()));
                if (!typeof(Object).IsAssignableFrom(ft) || f.GetValue(owner) is Object { destroyed: false } || ft.IsAbstract || path.Contains(ft)) continue;
                if (!typeof(Component).IsAssignableFrom(ft) && ft != typeof(GameObject)) { f.SetValue(owner, Create(ft)); continue; }
                var child = at != null ? Child(at, f.Name) : new GameObject(f.Name);
                Object existed = ft == typeof(GameObject) ? child : child.GetComponent(ft);
                var value = existed ?? child.AddComponent(ft);
                f.SetValue(owner, value);
                if (existed != null) continue;
                path.Add(ft);
                Fill(value, child, path);
                path.Remove(ft);
            }
        }
    }
}
