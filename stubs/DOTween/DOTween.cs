// Working replacement for the DOTween plug-in: tweens change values for real, frame by frame, driven by a
// behaviour of their own on the engine's frames. Only the members the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, InOutSine, OutQuad, InOutCubic, OutExpo, OutBack }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast }

    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public abstract class Tween
    {
        internal object target;
        internal bool killed;
        internal bool paused;
        internal float duration;
        bool started;
        float elapsed;
        float delay;
        int loops = 1;
        LoopType loopType;
        Ease ease;
        internal bool relative;
        TweenCallback onComplete;

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tween SetLoops(int loops)
        {
            return SetLoops(loops, LoopType.Restart);
        }

        // -1: forever
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tween SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tween SetRelative()
        {
            relative = true;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        // reads where it starts from when it starts, after its delay
        internal abstract void Begin();
        internal abstract void Apply(float k);

        internal void Update(float deltaTime)
        {
            if (paused)
            {
                return;
            }
            elapsed += deltaTime;
            if (elapsed < delay)
            {
                return;
            }
            if (!started)
            {
                started = true;
                Begin();
            }
            float t = elapsed - delay;
            int loop = duration > 0 ? (int)(t / duration + 1e-4f) : int.MaxValue;
            int total = loops < 0 ? int.MaxValue : Math.Max(loops, 1);
            if (loop >= total)
            {
                Apply(loopType == LoopType.Yoyo && total % 2 == 0 ? 0f : 1f);
                killed = true;
                onComplete?.Invoke();
                return;
            }
            float p = Math.Clamp(t / duration - loop, 0f, 1f);
            Apply(Eased(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - p : p));
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InOutSine:
                    return (float)(1 - Math.Cos(Math.PI * t)) / 2;
                case Ease.InOutCubic:
                    return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 3) / 2;
                case Ease.OutExpo:
                    return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                case Ease.OutBack:
                    return 1 + 2.70158f * (t - 1) * (t - 1) * (t - 1) + 1.70158f * (t - 1) * (t - 1);
                default:
                    return 1 - (1 - t) * (1 - t);
            }
        }
    }

    class Tweener<T> : Tween
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T, T> add;
        T start;
        T end;

        public Tweener(object target, DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.duration = duration;
            this.lerp = lerp;
            this.add = add;
        }

        internal override void Begin()
        {
            start = getter();
            if (relative && add != null)
            {
                end = add(start, end);
            }
        }

        internal override void Apply(float k)
        {
            setter(lerp(start, end, k));
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static GameObject driver;

        public static Tween To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new Tweener<float>(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b));
        }

        public static Tween To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Add(new Tweener<Color>(null, getter, setter, endValue, duration, Color.Lerp, null));
        }

        internal static Tween Add(Tween tween)
        {
            // as the plug-in does, a behaviour of its own drives the tweens; a new scene gets a new one
            if (driver == null)
            {
                tweens.Clear();
                driver = new GameObject("[DOTween]", typeof(DOTweenComponent));
            }
            tweens.Add(tween);
            return tween;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (!tween.killed && tween.target is UnityEngine.Object target && target == null)
                {
                    tween.killed = true;
                }
                if (!tween.killed)
                {
                    tween.Update(deltaTime);
                }
                if (tween.killed)
                {
                    tweens.Remove(tween);
                }
            }
        }

        internal static int Each(object target, Action<Tween> action)
        {
            int count = 0;
            foreach (Tween tween in tweens)
            {
                if (!tween.killed && ReferenceEquals(tween.target, target))
                {
                    action(tween);
                    count++;
                }
            }
            return count;
        }
    }

    class DOTweenComponent : MonoBehaviour
    {
        /// <summary>
        /// Tweens advance in LateUpdate here, after every script's Update in the frame, while the
        /// plug-in by default updates them during Update.
        /// </summary>
        void LateUpdate()
        {
            DOTween.Update(Time.deltaTime);
        }
    }

    public static class TweenExtensions
    {
        /// <summary>
        /// The complete argument is ignored: the tween stops where it is, whereas the plug-in with
        /// complete true first sets the tween to its end.
        /// </summary>
        public static void Kill(this Tween tween, bool complete = false)
        {
            if (tween != null)
            {
                tween.killed = true;
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Tween Vector(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return DOTween.Add(new Tweener<Vector3>(target, getter, setter, endValue, duration, Vector3.Lerp, (a, b) => a + b));
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            // snapping is ignored here and in DOLocalMove, while the plug-in rounds the tweened
            // values to whole numbers when it is true.
            return Vector(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        // the shortest way to the rotation of these Euler angles
        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Add(new Tweener<Quaternion>(target, () => target.rotation, q => target.rotation = q, Quaternion.Euler(endValue), duration, Quaternion.Slerp, null));
        }

        public static Tween DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return DOTween.Add(new Tweener<Color>(target, () => target.color, c => target.color = c, endValue, duration, Color.Lerp, null));
        }

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Add(new Tweener<float>(target, () => target.alpha, a => target.alpha = a, endValue, duration, (a, b, t) => a + (b - a) * t, null));
        }

        // kills the target's tweens without completing them
        public static int DOKill(this Component target, bool complete = false)
        {
            // complete is ignored here too, while the plug-in completes the tweens before killing
            // them when it is true.
            return DOTween.Each(target, tween => tween.killed = true);
        }

        public static int DOPause(this Component target)
        {
            return DOTween.Each(target, tween => tween.paused = true);
        }
    }
}
