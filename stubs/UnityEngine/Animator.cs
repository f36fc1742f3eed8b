// Stand-in for the Unity engine: Animator and its state machine behaviours. The prefab line gives the states
// (`Animator states=Idle:2,End:1>EndAnimation,FXActivator`: name:seconds>behaviours); they play in order, each for its
// seconds, and the last one stays. A trigger (or bool set true) that names a state jumps there on the next animator update;
// deactivating the object starts it again from its first state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal string states;
        [NonSerialized] List<State> list;
        [NonSerialized] int index = -1;
        [NonSerialized] float elapsed;
        [NonSerialized] string pending;

        sealed class State
        {
            public string name;
            public float length;
            public readonly List<StateMachineBehaviour> behaviours = new();
        }

        List<State> States => list ??= Parse();

        List<State> Parse()
        {
            var r = new List<State>();
            foreach (var part in (states ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var p = part.Split('>');
                if (p[0].Contains(':'))
                {
                    var nl = p[0].Split(':');
                    r.Add(new State { name = nl[0], length = float.Parse(nl[1], System.Globalization.CultureInfo.InvariantCulture) });
                    p = p[1..];
                }
                r[^1].behaviours.AddRange(p.Select(n => (StateMachineBehaviour)Resources.Create(Resources.FindType(n))));
            }
            return r;
        }

        void Call(Action<StateMachineBehaviour> a)
        {
            foreach (var b in States[index].behaviours)
                try { a(b); }
                catch (Exception e) { Debug.LogException(e); }
        }

        void Enter(int i)
        {
            // Behaviours get a default AnimatorStateInfo and layer 0; Unity passes the state's own
            // info and layer.
            if (index >= 0) Call(b => b.OnStateExit(this, default, 0));
            index = i;
            elapsed = 0;
            Call(b => b.OnStateEnter(this, default, 0));
        }

        internal void Tick(float dt)
        {
            if (States.Count == 0) return;
            int next = States.FindIndex(s => s.name == pending);
            pending = null;
            if (next >= 0 || index < 0) { Enter(Math.Max(next, 0)); return; }
            elapsed += dt;
            Call(b => b.OnStateUpdate(this, default, 0));
            if (elapsed >= States[index].length && index < States.Count - 1) Enter(index + 1);
        }

        internal void Rewind() => index = -1;

        public void SetTrigger(string name) => pending = name;
        /// <summary>
        /// A false value is dropped; Unity stores the bool as a parameter either way.
        /// </summary>
        public void SetBool(string name, bool value) { if (value) pending = name; }
        /// <summary>
        /// Float and integer parameters are dropped; Unity's Animator stores them for its
        /// transition conditions.
        /// </summary>
        public void SetFloat(string name, float value) { }
        public void SetInteger(string name, int value) { }

        /// <summary>
        /// layerIndex is ignored; Unity returns the clips playing on that layer.
        /// </summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) =>
            States.Skip(Math.Max(index, 0)).Take(1).Select(s => new AnimatorClipInfo(new AnimationClip { _name = s.name })).ToArray();
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public struct AnimatorStateInfo
    {
        /// <summary>
        /// Always false; Unity reports whether the current state loops.
        /// </summary>
        public bool loop => false;
    }

    public struct AnimatorClipInfo(AnimationClip clip)
    {
        public AnimationClip clip { get; } = clip;
    }

    public class AnimationClip : Object { }

    public class Animation : Behaviour { }
}
