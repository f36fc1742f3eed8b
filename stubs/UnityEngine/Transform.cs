// Stand-in for the Unity engine: Transform and RectTransform (hierarchy; world values compose the parent chain).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> children = new();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            _parent?.children.Remove(this);
            _parent = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
                localScale = Div(s, parent != null ? parent.lossyScale : Vector3.one);
            }
            gameObject.Changed(was);
        }

        /// <summary>
        /// A root transform keeps its place in this stub, because Sibling returns when there is no
        /// parent; Unity also reorders root objects in the scene.
        /// </summary>
        public void SetAsFirstSibling() => Sibling(0);
        public void SetAsLastSibling() => Sibling(-1);

        void Sibling(int i)
        {
            if (_parent == null) return;
            var l = _parent.children;
            l.Remove(this);
            l.Insert(i < 0 ? l.Count : i, this);
        }

        public Vector3 position
        {
            get => _parent != null ? _parent.TransformPoint(localPosition) : localPosition;
            set => localPosition = _parent != null ? _parent.InverseTransformPoint(value) : value;
        }

        public Quaternion rotation
        {
            get => _parent != null ? Quaternion.Mul(_parent.rotation, localRotation) : localRotation;
            set => localRotation = _parent != null ? Quaternion.Mul(Inverse(_parent.rotation), value) : value;
        }

        internal Vector3 lossyScale => _parent != null ? Scale(_parent.lossyScale, localScale) : localScale;
        /// <summary>
        /// Euler angles can only be set in this stub, while Unity's Transform can also read them.
        /// </summary>
        public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 localEulerAngles { set => localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 forward => Rotate(rotation, Vector3.forward);
        public Vector3 TransformPoint(Vector3 v) => position + Rotate(rotation, Scale(lossyScale, v));
        public Vector3 InverseTransformPoint(Vector3 v) => Div(Rotate(Inverse(rotation), v - position), lossyScale);
        public void Rotate(float x, float y, float z) => localRotation = Quaternion.Mul(localRotation, Quaternion.Euler(x, y, z));
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        internal virtual void CopyFrom(Transform t)
        {
            localPosition = t.localPosition;
            localRotation = t.localRotation;
            localScale = t.localScale;
        }

        static Vector3 Scale(Vector3 a, Vector3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
        static float Div(float a, float b) => b == 0 ? a : a / b;
        static Vector3 Div(Vector3 a, Vector3 b) => new(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z));
        static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);

        static Vector3 Rotate(Quaternion q, Vector3 v)
        {
            float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
            return new(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// In this stub anchoredPosition is the local x and y, and rect is sizeDelta centred on the
        /// origin; in Unity both also depend on the anchors and the pivot.
        /// </summary>
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector2 sizeDelta { get; set; }
        public Rect rect => new(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);

        internal override void CopyFrom(Transform t)
        {
            base.CopyFrom(t);
            sizeDelta = ((RectTransform)t).sizeDelta;
        }
    }
}
