// Stand-in for DOTween (DG.Tweening, the tweening plug-in): Tween, Tweener, Ease, TweenCallback and the Transform shortcuts src calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad }

    /// <summary>
    /// A tween takes its start value when it first runs (the frame loop's next Update), eases to the
    /// end over its duration with Time.deltaTime, then calls OnComplete. Default ease: OutQuad.
    /// </summary>
    public abstract class Tween
    {
        internal Component target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool killed;
        Func<Action<float>> startup;
        Action<float> apply;

        internal Tween(Component target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            DOTweenComponent.Add(this);
        }

        /// <summary>Moves the tween on; true when it has ended.</summary>
        internal bool Step(float deltaTime)
        {
            if (apply == null) apply = startup();
            elapsed += deltaTime;
            float p = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
            apply(ease == Ease.Linear ? p : p * (2f - p));
            return p >= 1f;
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(Component target, float duration, Func<Action<float>> startup) : base(target, duration, startup) { }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = target.localPosition;
                return p => target.localPosition = Snap(Vector3.LerpUnclamped(start, endValue, p), snapping);
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                float start = target.localPosition.y;
                return p =>
                {
                    Vector3 v = target.localPosition;
                    v.y = Mathf.LerpUnclamped(start, endValue, p);
                    target.localPosition = Snap(v, snapping);
                };
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = target.localScale;
                return p => target.localScale = Vector3.LerpUnclamped(start, endValue, p);
            });
        }

        /// <summary>Kills the target's tweens where they are (or, with complete, at their end value with OnComplete); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTweenComponent.Kill(target, complete);
        }

        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
        }
    }

    /// <summary>
    /// Runs every tween from one object, "[DOTween]", kept across scene loads, so tweens run whether
    /// or not their target is active. A tween whose target is destroyed is dropped.
    /// </summary>
    internal class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;
        readonly List<Tween> tweens = new List<Tween>();

        static DOTweenComponent Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("[DOTween]");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<DOTweenComponent>();
                }
                return instance;
            }
        }

        internal static void Add(Tween t) { Instance.tweens.Add(t); }

        internal static int Kill(Component target, bool complete)
        {
            var list = Instance.tweens.FindAll(t => !t.killed && (object)t.target == target);
            foreach (Tween t in list)
            {
                t.killed = true;
                Instance.tweens.Remove(t);
                if (complete && t.target != null) { t.Step(float.MaxValue); Complete(t); }
            }
            return list.Count;
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.target == null) { t.killed = true; tweens.Remove(t); continue; }
                bool done;
                try { done = t.Step(Time.deltaTime); }
                catch (Exception ex) { Debug.LogException(ex); done = true; }
                if (!done) continue;
                t.killed = true;
                tweens.Remove(t);
                Complete(t);
            }
        }

        static void Complete(Tween t)
        {
            if (t.onComplete == null) return;
            try { t.onComplete(); }
            catch (Exception ex) { Debug.LogException(ex); }
        }
    }
}
