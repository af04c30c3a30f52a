// Stand-in for DOTween (DG.Tweening): own code for the Transform tweens that the scripts call. Tweens
// advance every frame from a kept object of their own and call OnComplete once at the end; DOKill stops
// a target's tweens without completing them, DOPause holds them until DORestart, and a tween whose
// target is destroyed is dropped silently.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, OutQuad, OutBounce, InOutBounce }
    public enum LoopType { Restart, Yoyo }
    public delegate void TweenCallback();

    public class Tweener
    {
        internal Transform target;
        internal Func<Vector3> get;
        internal Action<Vector3> set;
        internal Vector3 from, to;
        internal float duration, elapsed, jumpPower;
        internal int jumps, loops = 1, loopsDone;
        internal Ease ease = Ease.OutQuad;
        internal LoopType loopType;
        internal TweenCallback onComplete;
        internal bool started, backwards, paused;

        /// <summary>Moves one frame on; true when it has finished all its loops.</summary>
        internal bool Advance(float dt)
        {
            if (!started) { from = get(); started = true; }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(elapsed / duration, 1);
            float k = Evaluate(ease, t);
            Vector3 value = backwards ? Vector3.Lerp(to, from, k) : Vector3.Lerp(from, to, k);
            float s = t * jumps % 1;
            value.y += 4 * jumpPower * s * (1 - s);
            set(value);
            if (t < 1) return false;
            loopsDone++;
            if (loops >= 0 && loopsDone >= loops) return true;
            elapsed = 0;
            if (loopType == LoopType.Yoyo) backwards = !backwards;
            return false;
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutBounce: return Bounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
                default: return t * (2 - t);
            }
        }

        static float Bounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static TweenRunner runner;

        internal static Tweener Add(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
        {
            if (!runner)
            {
                GameObject o = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(o);
                runner = o.AddComponent<TweenRunner>();
            }
            Tweener t = new Tweener { target = target, get = get, set = set, to = to, duration = duration };
            tweens.Add(t);
            return t;
        }

        internal static void Update()
        {
            foreach (Tweener t in tweens.ToList())
            {
                if (!tweens.Contains(t)) continue;
                if (!t.target.Live) { tweens.Remove(t); continue; }
                if (t.paused || !t.Advance(Time.deltaTime)) continue;
                tweens.Remove(t);
                t.onComplete?.Invoke();
            }
        }

        internal static void Kill(Transform target) { tweens.RemoveAll(t => t.target == target); }

        internal static void Pause(Transform target) { tweens.Where(t => t.target == target).ToList().ForEach(t => t.paused = true); }

        internal static void Restart(Transform target)
        {
            foreach (Tweener t in tweens.Where(t => t.target == target && t.started))
            {
                t.elapsed = 0;
                t.loopsDone = 0;
                t.backwards = false;
                t.paused = false;
                t.set(t.from);
            }
        }
    }

    /// <summary>The kept object's component that advances the tweens.</summary>
    public class TweenRunner : MonoBehaviour
    {
        void Update() { DOTween.Update(); }
    }

    public static class TweenSettingsExtensions
    {
        public static Tweener SetEase(this Tweener t, Ease ease) { t.ease = ease; return t; }
        public static Tweener SetLoops(this Tweener t, int loops, LoopType loopType = LoopType.Restart) { t.loops = loops; t.loopType = loopType; return t; }
        public static Tweener OnComplete(this Tweener t, TweenCallback action) { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        static Tweener World(Transform t, Func<Vector3, Vector3> to, float duration)
        {
            return DOTween.Add(t, () => t.position, v => t.position = v, to(t.position), duration);
        }

        static Tweener Local(Transform t, Func<Vector3, Vector3> to, float duration)
        {
            return DOTween.Add(t, () => t.localPosition, v => t.localPosition = v, to(t.localPosition), duration);
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) { return World(t, p => endValue, duration); }
        /// <summary>
        /// DOTween's DOMoveX tweens only x and leaves y and z free; this stub fixes y and z at
        /// their values when the tween is made and writes them back every frame.
        /// </summary>
        public static Tweener DOMoveX(this Transform t, float endValue, float duration) { return World(t, p => new Vector3(endValue, p.y, p.z), duration); }
        public static Tweener DOMoveY(this Transform t, float endValue, float duration) { return World(t, p => new Vector3(p.x, endValue, p.z), duration); }
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) { return Local(t, p => endValue, duration); }
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) { return Local(t, p => new Vector3(endValue, p.y, p.z), duration); }
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) { return Local(t, p => new Vector3(p.x, endValue, p.z), duration); }

        /// <summary>Moves to the end point in the given number of hops of the given height.</summary>
        public static Tweener DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            // DOTween returns a Sequence for DOLocalJump; this stub returns one linear Tweener
            // whose hop is a parabola that peaks at jumpPower.
            Tweener tween = Local(t, p => endValue, duration).SetEase(Ease.Linear);
            tween.jumpPower = jumpPower;
            tween.jumps = numJumps;
            return tween;
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.Add(t, () => t.localScale, v => t.localScale = v, endValue, duration);
        }

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
        {
            // DOTween's DORotate turns the shorter way by default; this stub lerps the Euler
            // angles directly, so going from 350 to 10 sweeps through 180.
            return DOTween.Add(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);
        }

        /// <summary>
        /// DOTween's DOKill returns a count and can complete the tweens first; this stub only
        /// removes them.
        /// </summary>
        public static void DOKill(this Transform t) { DOTween.Kill(t); }
        public static void DOPause(this Transform t) { DOTween.Pause(t); }
        public static void DORestart(this Transform t, bool includeDelay = false) { DOTween.Restart(t); }
    }
}
