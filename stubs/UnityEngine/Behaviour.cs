// Stand-in for the Unity engine: Behaviour (a component that can be enabled and disabled).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour m && m.awoken && gameObject.inScene && gameObject.activeInHierarchy) m.Send(value ? "OnEnable" : "OnDisable");
            }
        }

        internal bool Live => !destroyed && _enabled && gameObject.inScene && gameObject.activeInHierarchy;
    }
}
