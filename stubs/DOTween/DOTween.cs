// Stand-in for the DOTween tweening library (DG.Tweening): not the library; tweens move their value linearly over
// their duration (easing is ignored), driven each frame by a hidden updater object, then call OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Holds only two eases, where DOTween defines many more.
    /// </summary>
    public enum Ease { InBack, OutBack }

    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed; // duration of one loop
        internal int loops = 1;
        internal bool unscaled, started, completed, killed;
        internal TweenCallback onComplete;

        /// <summary>
        /// Takes no includeLoops argument here, unlike DOTween's Duration, and always counts the
        /// loops.
        /// </summary>
        public float Duration() => loops < 0 ? float.PositiveInfinity : duration * loops;

        internal virtual void Startup() { }

        internal abstract void Apply(float loopTime);

        // Moves to time t of the whole tween; at its end the tween completes and calls OnComplete.
        internal void Goto(float t)
        {
            if (killed || completed) return;
            if (!started)
            {
                started = true;
                Startup();
            }
            elapsed = Math.Min(t, Duration());
            completed = elapsed >= Duration();
            Apply(completed || duration <= 0f ? duration : elapsed % duration);
            if (completed) onComplete?.Invoke();
        }
    }

    // A tween of one float, read by getter and written by setter.
    public class Tweener : Tween
    {
        readonly Func<float> getter;
        readonly Action<float> setter;
        float from, to;
        bool fromSet;

        internal Tweener(object target, Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.duration = duration;
            to = endValue;
        }

        internal override void Startup()
        {
            if (!fromSet) from = getter();
        }

        internal override void Apply(float loopTime) => setter(duration > 0f ? from + (to - from) * loopTime / duration : to);

        internal void SwapToFrom()
        {
            fromSet = true;
            from = to;
            to = getter();
            setter(from);
        }
    }

    sealed class ShakeScaleTweener : Tweener
    {
        readonly Transform transform;
        readonly Vector3 strength;
        Vector3 scale;

        internal ShakeScaleTweener(Transform transform, float duration, Vector3 strength) : base(transform, null, null, 0f, duration)
        {
            this.transform = transform;
            this.strength = strength;
        }

        internal override void Startup() => scale = transform.localScale;

        // A random offset within strength that fades out over each loop, back to the start scale at its end.
        internal override void Apply(float loopTime)
        {
            var fade = duration > 0f ? 1f - loopTime / duration : 0f;
            var offset = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
            transform.localScale = scale + Vector3.Scale(strength, offset) * fade;
        }
    }

    // Joined tweens run together, appended ones after what came before.
    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        float lastStart;

        public Sequence Append(Tween tween)
        {
            lastStart = duration;
            return Join(tween);
        }

        public Sequence Join(Tween tween)
        {
            DOTween.Nest(tween);
            items.Add(new KeyValuePair<float, Tween>(lastStart, tween));
            duration = Math.Max(duration, lastStart + tween.Duration());
            return this;
        }

        internal override void Apply(float loopTime)
        {
            foreach (var item in items)
                if (loopTime >= item.Key) item.Value.Goto(loopTime - item.Key);
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenUpdater updater;

        public static Sequence Sequence() => Add(new Sequence());

        /// <summary>
        /// Takes no alsoCheckIfIsPlaying flag here, unlike DOTween's IsTweening.
        /// </summary>
        public static bool IsTweening(object target) => tweens.Exists(t => Live(t) && Equals(t.target, target));

        internal static T Add<T>(T tween) where T : Tween
        {
            if (updater == null)
            {
                var go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<DOTweenUpdater>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static void Nest(Tween tween) => tweens.Remove(tween);

        internal static void Kill(object target) => tweens.ForEach(t => { if (Equals(t.target, target)) t.killed = true; });

        static bool Live(Tween t) => !t.killed && !t.completed;

        internal static void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (!Live(t)) continue;
                if (t.target is Object o && o == null) t.killed = true; // its target was destroyed
                else t.Goto(t.elapsed + (t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime));
            }
            tweens.RemoveAll(t => !Live(t));
        }

        internal static void Clear() => tweens.Clear();
    }

    sealed class DOTweenUpdater : MonoBehaviour
    {
        void Update() => DOTween.Update();

        void OnDestroy() => DOTween.Clear();
    }

    public static class TweenExtensions
    {
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.unscaled = isIndependentUpdate;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween => t;

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        // Tweens play on their own from their creation; this starts nothing more.
        public static T Play<T>(this T t) where T : Tween => t;

        // Goes from the given value to the current one instead, starting at once.
        public static T From<T>(this T t) where T : Tweener
        {
            t.SwapToFrom();
            return t;
        }

        // Safe on null. With complete, the tween first jumps to its end and calls OnComplete.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.killed) return;
            if (complete)
            {
                if (t.loops < 0) t.loops = 1;
                t.Goto(float.MaxValue);
            }
            t.killed = true;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.Add(new Tweener(target, () => target.alpha, a => target.alpha = a, endValue, duration));

        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            DOTween.Add(new Tweener(target, () => target.color.a, a => target.color.a = a, endValue, duration));

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            DOTween.Add(new Tweener(target, () => target.localPosition.y,
                y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue, duration));

        /// <summary>
        /// Takes no vibrato, randomness or fadeOut here: the offset is drawn anew every frame and
        /// always fades out, where DOTween shakes through a number of points set by its vibrato.
        /// </summary>
        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength) =>
            DOTween.Add(new ShakeScaleTweener(target, duration, strength));

        /// <summary>
        /// Returns nothing and takes no complete flag here, where DOTween's DOKill returns how many
        /// tweens it killed.
        /// </summary>
        public static void DOKill(this Component target) => DOTween.Kill(target);
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    // Only a `using` names this namespace; this type keeps it valid.
    internal static class PathCoreNamespace { }
}
