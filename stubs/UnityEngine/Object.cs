// Stand-in for the Unity engine: UnityEngine.Object (names, identity with destroyed objects == null, Instantiate, Destroy,
// DestroyImmediate, FindObject(s)OfType). Instantiate copies the serialized fields (SerializedFields): references into the
// copied tree are remapped, UnityEvents made fresh, arrays and lists copied; other classes are not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        internal string _name;
        internal bool destroyed;

        public string name
        {
            get => this is Component { gameObject: { } g } ? g._name : _name;
            set { if (this is Component { gameObject: { } g }) g._name = value; else _name = value; }
        }

        public override string ToString() => $"{name} ({GetType().FullName})";
        public static implicit operator bool(Object o) => o is { destroyed: false };
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t) { if (obj) Player.doomed.Add((obj, Time.time + t)); }
        public static void DestroyImmediate(Object obj) => DestroyNow(obj);

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g) g.Kill();
            else o.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Player.objects.Where(g => g && g.activeInHierarchy)
                .SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
            var typed = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return typed;
        }

        public static T Instantiate<T>(T original, Transform parent = null) where T : Object => (T)Clone(original, parent, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object =>
            (T)Clone(original, parent, true, position, rotation);

        static Object Clone(Object o, Transform parent, bool place, Vector3 position, Quaternion rotation)
        {
            if (!o) throw new ArgumentException("The Object you want to instantiate is null.");
            // Only a GameObject or a Component can be cloned here: any other Object, such as a
            // Material, fails this cast with an InvalidCastException, whereas Unity's Instantiate
            // copies it.
            var src = o is Component oc ? oc.gameObject : (GameObject)o;
            var map = new Dictionary<Object, Object>();
            GameObject copy;
            Player.offstage++;
            try { copy = CopyTree(src, map); }
            finally { Player.offstage--; }
            foreach (var (s, d) in map)
                if (s is Component and not Transform) CopyFields(s, d, map);
            copy._name = src._name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, false);
            if (place) { copy.transform.position = position; copy.transform.rotation = rotation; }
            copy.Enter();
            return map[o];
        }

        static GameObject CopyTree(GameObject s, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s._name) { activeSelf = s.activeSelf };
            map[s] = g;
            map[s.transform] = g.transform;
            g.transform.CopyFrom(s.transform);
            foreach (var c in s.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)n)._enabled = b._enabled;
                g.Attach(n);
                map[c] = n;
            }
            foreach (var ch in s.transform.children) CopyTree(ch.gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }

        // The fields Unity serializes, from t up to the engine's base classes: not readonly or [NonSerialized]; public or
        // [SerializeField] ones, or (with engine) any field of a UnityEngine* class.
        internal static IEnumerable<FieldInfo> SerializedFields(Type t, bool engine)
        {
            for (; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || engine && t.Namespace?.StartsWith("UnityEngine") == true))
                        yield return f;
        }

        static void CopyFields(object s, object d, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(s.GetType(), true))
                if (Serialized(f.FieldType)) f.SetValue(d, CopyValue(f.GetValue(s), f.FieldType, map));
        }

        static bool IsEvent(Type t)
        {
            for (; t != null; t = t.BaseType) if (t.Namespace == "UnityEngine.Events" && !typeof(Delegate).IsAssignableFrom(t)) return true;
            return false;
        }

        static bool Serialized(Type t) =>
            typeof(Object).IsAssignableFrom(t) || t.IsValueType || t == typeof(string) || IsEvent(t)
            || Resources.Element(t) is { } e && Serialized(e);

        static object CopyValue(object v, Type t, Dictionary<Object, Object> map)
        {
            if (v == null || t.IsValueType || v is string) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            // A copied UnityEvent starts with no listeners, so persistent listeners set on the
            // original are not carried over, unlike Unity, whose clones keep them.
            if (IsEvent(t)) return Activator.CreateInstance(v.GetType());
            return Resources.List(t, ((IList)v).Cast<object>().Select(e => CopyValue(e, Resources.Element(t), map)));
        }
    }
}
