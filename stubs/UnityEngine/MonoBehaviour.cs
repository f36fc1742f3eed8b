// Stand-in for the Unity engine: MonoBehaviour (messages found by reflection, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new();

        internal void Send(string message)
        {
            var key = (GetType(), message);
            if (!messages.TryGetValue(key, out var m))
            {
                for (var t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                messages[key] = m;
            }
            if (m == null) return;
            // A message method declared to return IEnumerator, such as a coroutine Start, is
            // invoked here and its enumerator dropped, so its body never runs, unlike Unity, which
            // starts it as a coroutine.
            try { m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal void Wake()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
            if (Live) Send("OnEnable");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            Player.coroutines.Add(c);
            c.Advance();
            return c;
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Player.coroutines) if (c.owner == this && c.routine == routine) c.done = true; }
        public void StopAllCoroutines() { foreach (var c in Player.coroutines) if (c.owner == this) c.done = true; }
    }
}
