// Stand-in for the Unity engine's player loop: the host drives frames with StandIn.Player.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Player
    {
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Behaviour> behaviours = new();
        internal static readonly List<Coroutine> coroutines = new();
        internal static readonly List<(Object obj, float at)> doomed = new();
        internal static int offstage;

        public static event Action<float> Ticked;
        public static event Action Resetting;
        public static bool QuitRequested { get; internal set; }
        public static List<string> OpenedUrls { get; } = new();
        public static IEnumerable<GameObject> Roots => objects.Where(g => g && g.transform.parent == null).ToArray();

        public static void Step(float seconds = 1f / 30)
        {
            Time.frameCount++;
            Time.deltaTime = seconds;
            Time.time += seconds;
            Time.unscaledTime += seconds;
            Input.BeginFrame();
            Http.Settle();
            for (int i = 0; i < behaviours.Count; i++)
                if (behaviours[i] is MonoBehaviour { started: false } m && m.Live) { m.started = true; m.Send("Start"); }
            // No FixedUpdate is sent in a step, unlike Unity, which calls it on its fixed timestep
            // before Update.
            Send("Update");
            Resume(false);
            foreach (var a in behaviours.OfType<Animator>().ToArray()) if (a.Live) a.Tick(seconds);
            Ticked?.Invoke(seconds);
            Send("LateUpdate");
            Resume(true);
            var due = doomed.Where(d => d.at <= Time.time + 1e-4f).ToList();
            doomed.RemoveAll(due.Contains);
            foreach (var d in due) Object.DestroyNow(d.obj);
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds * 30 - 1e-3); i > 0; i--) Step();
        }

        public static void Reset()
        {
            foreach (var g in Roots) Object.DestroyNow(g);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            doomed.Clear();
            Time.time = Time.deltaTime = Time.unscaledTime = 0;
            Time.frameCount = 0;
            QuitRequested = false;
            Resetting?.Invoke();
        }

        static void Send(string message)
        {
            for (int i = 0, n = behaviours.Count; i < n; i++)
                if (behaviours[i] is MonoBehaviour { started: true } m && m.Live) m.Send(message);
        }

        static void Resume(bool endOfFrame)
        {
            // Only a destroyed owner ends its coroutines here, whereas Unity also stops them when
            // the owner's GameObject is deactivated.
            foreach (var c in coroutines.ToArray())
                if (!c.done && c.owner.destroyed) c.done = true;
                else if (!c.done && c.EndOfFrame == endOfFrame && c.Ready) c.Advance();
            coroutines.RemoveAll(c => c.done);
        }
    }
}
