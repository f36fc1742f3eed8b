// Stand-in for DOTween (DG.Tweening): tweens and sequences that advance on StandIn.Player.Ticked, interpolate
// linearly (eases are ignored), end at their end value (the start one when played backwards), then fire OnComplete
// and OnKill. A tween whose target was destroyed is killed.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, OutBack, InOutBack, OutBounce }
    public enum RotateMode { FastBeyond360 }

    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, time;
        internal bool backwards, relative, started, done;
        internal TweenCallback onComplete, onKill;

        internal virtual void Startup() { }
        internal abstract void Set(float p);

        internal void Update(float dt)
        {
            if (done) return;
            if (target is UnityEngine.Object o && o == null) { Kill(); return; }
            time += dt;
            if (time < delay) return;
            if (!started) { started = true; Startup(); }
            float p = duration > 0 ? Math.Min(1f, (time - delay) / duration) : 1f;
            Set(p);
            // Played backwards, reaching the start also ends the tween and fires OnComplete and
            // OnKill here, while DOTween fires OnRewind and keeps the tween.
            if (p >= 1) End();
        }

        void End()
        {
            done = true;
            DOTween.active.Remove(this);
            onComplete?.Invoke();
            onKill?.Invoke();
        }

        internal void Kill()
        {
            if (done) return;
            done = true;
            DOTween.active.Remove(this);
            onKill?.Invoke();
        }
    }

    public class Tweener : Tween
    {
        internal Func<bool, Action<float>> setup;
        Action<float> apply;
        internal override void Startup() => apply = setup(relative);
        internal override void Set(float p) => apply(backwards ? 1 - p : p);
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<(float at, Tween t)> items = new();

        internal Sequence Add(float at, Tween t)
        {
            DOTween.active.Remove(t);
            items.Add((at, t));
            duration = Math.Max(duration, at + t.delay + t.duration);
            return this;
        }

        internal override void Set(float p)
        {
            float e = p >= 1 ? float.PositiveInfinity : time - delay;
            foreach (var (at, t) in items.ToArray())
                if (e >= at) t.Update(e - at - t.time);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new();

        static DOTween()
        {
            StandIn.Player.Ticked += dt => { foreach (var t in active.ToArray()) t.Update(dt); };
            StandIn.Player.Resetting += active.Clear;
        }

        internal static T Add<T>(T t) where T : Tween { active.Add(t); return t; }

        public static Sequence Sequence() => Add(new Sequence());

        internal static TweenerCore<A, B, O> To<A, B, O>(object target, float d, Func<bool, Action<float>> setup) where O : struct
            => Add(new TweenerCore<A, B, O> { target = target, duration = d, setup = setup });
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease, float overshoot = 0, float period = 0) where T : Tween => t;
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { t.relative = isRelative; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
        public static T Play<T>(this T t) where T : Tween => t;
        /// <summary>
        /// Runs the whole tween from its end back to its start, whatever its position, while
        /// DOTween rewinds from where the tween currently is.
        /// </summary>
        public static void PlayBackwards(this Tween t) => t.backwards = true;
        public static bool IsPlaying(this Tween t) => !t.done;
        public static void Kill(this Tween t) => t.Kill();

        public static Sequence Append(this Sequence s, Tween t) => s.Add(s.duration, t);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s.Add(atPosition, t);
        public static Sequence AppendInterval(this Sequence s, float interval) { s.duration += interval; return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
            => s.Add(s.duration, new Tweener { setup = _ => _ => { }, onComplete = callback });
    }
}

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct { }
}

namespace DG.Tweening.Plugins.Options
{
    public struct ColorOptions { }
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct QuaternionOptions { }
}
