// Stand-in for the Unity engine: coroutines and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForSeconds(float seconds) : YieldInstruction { internal readonly float seconds = seconds; }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class WaitUntil(Func<bool> predicate) : CustomYieldInstruction { public override bool keepWaiting => !predicate(); }
    public sealed class WaitWhile(Func<bool> predicate) : CustomYieldInstruction { public override bool keepWaiting => predicate(); }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Always done here, so a yield on any AsyncOperation resumes on the next frame; Unity's
        /// operations stay undone until their work ends.
        /// </summary>
        public virtual bool isDone => true;
        public virtual float progress => isDone ? 1 : 0;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        readonly Stack<IEnumerator> stack = new();
        internal bool done;
        object wait;
        float until;
        int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(this.routine = routine);
        }

        internal bool EndOfFrame => wait is WaitForEndOfFrame;

        /// <summary>
        /// Any other yielded object, a Coroutine included, resumes on the next frame; Unity waits
        /// for a yielded Coroutine to finish.
        /// </summary>
        internal bool Ready => wait is WaitForEndOfFrame || Time.frameCount > frame && wait switch
        {
            WaitForSeconds => Time.time + 1e-4f >= until,
            AsyncOperation a => a.isDone,
            _ => true,
        };

        internal void Advance()
        {
            while (!done)
            {
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { Debug.LogException(x); done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    done = stack.Count == 0;
                    continue;
                }
                if (e.Current is IEnumerator nested) { stack.Push(nested); continue; }
                wait = e.Current;
                frame = Time.frameCount;
                if (wait is WaitForSeconds w) until = Time.time + w.seconds;
                return;
            }
        }
    }
}
