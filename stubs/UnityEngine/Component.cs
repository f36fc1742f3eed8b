// Stand-in for the Unity engine: Component (the base of everything attached to a GameObject).
// For leaf components: no hooks to override. Instantiate copies fields like Unity's serializer: in classes of a UnityEngine*
// namespace every non-readonly instance field (auto-property backing fields too), elsewhere public or [SerializeField] ones;
// [NonSerialized] and readonly fields keep their initializer; references into the copied tree are remapped; fields of a
// UnityEngine.Events type get a fresh instance; arrays, List<T> and [Serializable] classes are copied; delegates, interfaces
// and other System collections are not. Messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy) are
// found by reflection on MonoBehaviours only.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal void Kill()
        {
            if (this is MonoBehaviour m && m.awoken)
            {
                if (m.Live) m.Send("OnDisable");
                m.Send("OnDestroy");
                m.StopAllCoroutines();
            }
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }
}
