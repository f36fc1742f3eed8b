// Stand-in for the Unity engine: GameObject (components, active flags, Find).
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool inScene;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object")
        {
            _name = name;
            // Every object gets a RectTransform here; a new Unity GameObject gets a plain
            // Transform.
            Attach(transform = new RectTransform());
            if (Player.offstage == 0) { inScene = true; Player.objects.Add(this); }
        }

        public bool activeInHierarchy => activeSelf && (transform._parent == null || transform._parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            Changed(was);
        }

        internal void Changed(bool was)
        {
            if (!inScene) return;
            bool now = activeInHierarchy;
            if (now && !was) Activate();
            else if (was && !now) Deactivate();
        }

        void Activate()
        {
            foreach (var c in components.ToArray())
            {
                if (!activeInHierarchy) return;
                if (c is MonoBehaviour m && !m.destroyed) m.Wake();
            }
            foreach (var ch in transform.children.ToArray()) if (ch.gameObject.activeSelf && activeInHierarchy) ch.gameObject.Activate();
        }

        void Deactivate()
        {
            foreach (var c in components.ToArray())
                if (c is Animator a) a.Rewind();
                else if (c is MonoBehaviour m && m.awoken)
                {
                    if (m._enabled) m.Send("OnDisable");
                    m.StopAllCoroutines();
                }
            foreach (var ch in transform.children.ToArray()) if (ch.gameObject.activeSelf) ch.gameObject.Deactivate();
        }

        internal void Enter()
        {
            foreach (var g in Tree())
            {
                g.inScene = true;
                Player.objects.Add(g);
                foreach (var c in g.components) if (c is Behaviour b) Player.behaviours.Add(b);
            }
            if (activeInHierarchy) Activate();
        }

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

        internal void Kill()
        {
            if (inScene && activeInHierarchy) Deactivate();
            var all = Tree().ToList();
            foreach (var g in all)
                foreach (var c in g.components)
                    if (c is MonoBehaviour m && m.awoken) m.Send("OnDestroy");
            foreach (var g in all)
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            transform._parent?.children.Remove(transform);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (inScene && c is Behaviour b)
            {
                Player.behaviours.Add(b);
                if (b is MonoBehaviour m && activeInHierarchy) m.Wake();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }

        internal Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            Collect(l, includeInactive);
            return l.ToArray();
        }

        void Collect<T>(List<T> l, bool all)
        {
            if (!all && !activeInHierarchy) return;
            foreach (var c in components) if (c is T t) l.Add(t);
            foreach (var ch in transform.children) ch.gameObject.Collect(l, all);
        }

        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            bool rooted = name.StartsWith('/');
            foreach (var g in Player.objects)
                if (g && g.activeInHierarchy && Matches(g.transform, parts, parts.Length - 1, rooted)) return g;
            return null;
        }

        static bool Matches(Transform t, string[] parts, int i, bool rooted)
        {
            for (; i >= 0 && !(rooted && i == 0); i--, t = t._parent)
                if (t == null || t.gameObject._name != parts[i]) return false;
            return !rooted || t == null;
        }
    }
}
