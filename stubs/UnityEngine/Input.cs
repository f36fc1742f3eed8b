// Stand-in for the Unity engine: Input, set by the host (touches, keys, the object under the touches; the mouse follows the
// first touch).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { Escape }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] current = Array.Empty<Touch>();
        static readonly HashSet<KeyCode> pressed = new(), down = new();

        public static void SetTouches(params Touch[] touches) => current = touches;
        // Set by the host: the object under the touches (rays hit its collider; a touch beginning on it sends OnMouseDown).
        public static GameObject Under { get; set; }
        internal static Collider Hit => Under && Under.activeInHierarchy ? Under.GetComponent<Collider>() : null;
        public static void PressKey(KeyCode key) => pressed.Add(key);

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            if (Hit is { } c && current.Any(t => t.phase == TouchPhase.Began))
                foreach (var m in c.gameObject.components.OfType<MonoBehaviour>().ToArray()) if (m.Live) m.Send("OnMouseDown");
        }

        public static Touch[] touches => (Touch[])current.Clone();
        public static int touchCount => current.Length;
        public static Vector3 acceleration => default;
        public static Vector3 mousePosition => current.Length > 0 ? current[0].position : default;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && current.Length > 0 && current[0].phase is not (TouchPhase.Ended or TouchPhase.Canceled);
        public static bool GetMouseButtonUp(int button) => button == 0 && current.Any(t => t.phase == TouchPhase.Ended);
    }
}
