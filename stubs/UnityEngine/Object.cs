// Stand-in for the Unity engine: UnityEngine.Object (names, identity with destroyed objects == null, Instantiate, Destroy,
// FindObject(s)OfType). Instantiate copies fields by Unity's serialization rule (see Component.cs).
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

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g) g.Kill();
            else if (o is Component c and not Transform) c.Kill();
            else if (o is not Component) o.destroyed = true;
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

        public static Object Instantiate(Object original) => Clone(original, null, false, default, default);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, default, default);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, true, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, default, default);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, true, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            (T)Clone(original, parent, true, position, rotation);

        static Object Clone(Object o, Transform parent, bool place, Vector3 position, Quaternion rotation)
        {
            if (!o) throw new ArgumentException("The Object you want to instantiate is null.");
            if (o is not (GameObject or Component))
            {
                var a = (Object)o.MemberwiseClone();
                a._name = o._name + "(Clone)";
                return a;
            }
            var src = o is Component oc ? oc.gameObject : (GameObject)o;
            var map = new Dictionary<Object, Object>();
            GameObject copy;
            Player.offstage++;
            try { copy = CopyTree(src, map); }
            finally { Player.offstage--; }
            foreach (var (s, d) in map)
                if (s is Component and not Transform) CopyFields(s, d, s.GetType(), map);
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

        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static void CopyFields(object s, object d, Type t, Dictionary<Object, Object> map)
        {
            for (; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Namespace?.StartsWith("UnityEngine") == true;
                foreach (var f in t.GetFields(Fields))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (engine || f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serialized(f.FieldType))
                        f.SetValue(d, CopyValue(f.GetValue(s), f.FieldType, map));
            }
        }

        static bool IsEvent(Type t)
        {
            for (; t != null; t = t.BaseType) if (t.Namespace == "UnityEngine.Events" && !typeof(Delegate).IsAssignableFrom(t)) return true;
            return false;
        }

        static bool Serialized(Type t) =>
            typeof(Object).IsAssignableFrom(t) || t.IsValueType || t == typeof(string) || IsEvent(t)
            || (t.IsArray ? Serialized(t.GetElementType())
                : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? Serialized(t.GetGenericArguments()[0])
                : t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && t.Namespace?.StartsWith("System") != true && !typeof(Delegate).IsAssignableFrom(t));

        static object CopyValue(object v, Type t, Dictionary<Object, Object> map)
        {
            if (v == null || t.IsValueType || v is string) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (IsEvent(t)) return Activator.CreateInstance(v.GetType());
            if (v is Array a)
            {
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), map), i);
                return r;
            }
            if (v is IList l)
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (var e in l) r.Add(CopyValue(e, t.GetGenericArguments()[0], map));
                return r;
            }
            var c = Activator.CreateInstance(v.GetType(), true);
            CopyFields(v, c, v.GetType(), map);
            return c;
        }
    }
}
