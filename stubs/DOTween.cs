// Replacement for DOTween (DG.Tweening), which no registry serves: the tweens that the game's scripts
// start on a Transform, with the settings they use. The engine stand-in (stubs/UnityEngine.cs) moves
// them once a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Moves a Transform's position, local position, scale or euler angles once per engine frame,
    /// counting time in frames at thirty a second rather than in scaled real time as DOTween does,
    /// and offers only four of its eases.
    /// </summary>
    public enum Ease
    {
        OutQuad,
        Linear,
        InOutBounce,
        OutExpo
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum RotateMode
    {
        Fast,
        WorldAxisAdd
    }

    public static class DOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        // The ids belong to animations that the real scenes hold; no tween started here carries one,
        // so there is nothing for these to play or pause.
        public static void Play(object id)
        {
        }

        public static void Pause(object id)
        {
        }

        /// <summary>
        /// Moves every tween by one frame; a tween dies with its target, or after its last loop.
        /// </summary>
        internal static void Tick()
        {
            foreach (Tweener tween in tweens.ToList())
            {
                if (tween.target == null || tween.Step())
                {
                    tweens.Remove(tween);
                }
            }
        }
    }

    /// <summary>
    /// Plays at once, takes its start value when its delay ends, and writes only its own axes, so
    /// a move along x leaves a move along y alone.
    /// </summary>
    public class Tweener
    {
        internal readonly Transform target;
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly Vector3 value;
        readonly string axes;
        readonly bool relative;
        readonly float duration;
        readonly int startFrame = Engine.Frames;
        float delay;
        Ease ease = Ease.OutQuad;
        int loops = 1;
        LoopType loopType;
        Action onComplete;
        bool started;
        Vector3 from, to;

        internal Tweener(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 value, float duration, string axes, bool relative = false)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.value = value;
            this.duration = duration;
            this.axes = axes;
            this.relative = relative;
            DOTween.tweens.Add(this);
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>
        /// -1 loops forever.
        /// </summary>
        public Tweener SetLoops(int loops, LoopType loopType = LoopType.Restart)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tweener OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        internal bool Step()
        {
            double time = (double)(Engine.Frames - startFrame) / Engine.FramesPerSecond - delay;
            if (time < 0)
            {
                return false;
            }
            if (!started)
            {
                from = get();
                to = relative ? from + value : value;
                started = true;
            }
            bool done = duration <= 0 || loops >= 0 && time >= duration * loops - 0.0001;
            int loop = done ? loops - 1 : (int)(time / duration);
            double t = done ? 1 : time / duration - loop;
            // A Yoyo loop of odd number plays backwards.
            Apply(Eased(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - t : t));
            if (done && onComplete != null)
            {
                Engine.Call(onComplete);
            }
            return done;
        }

        void Apply(double k)
        {
            Vector3 v = get();
            if (axes.Contains('x'))
            {
                v.x = (float)(from.x + (to.x - from.x) * k);
            }
            if (axes.Contains('y'))
            {
                v.y = (float)(from.y + (to.y - from.y) * k);
            }
            if (axes.Contains('z'))
            {
                v.z = (float)(from.z + (to.z - from.z) * k);
            }
            set(v);
        }

        double Eased(double t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutExpo:
                    return t >= 1 ? 1 : 1 - Math.Pow(2, -10 * t);
                case Ease.InOutBounce:
                    return t < 0.5 ? (1 - OutBounce(1 - 2 * t)) / 2 : (1 + OutBounce(2 * t - 1)) / 2;
                default:
                    return t * (2 - t);
            }
        }

        static double OutBounce(double t)
        {
            if (t < 1 / 2.75)
            {
                return 7.5625 * t * t;
            }
            if (t < 2 / 2.75)
            {
                t -= 1.5 / 2.75;
                return 7.5625 * t * t + 0.75;
            }
            if (t < 2.5 / 2.75)
            {
                t -= 2.25 / 2.75;
                return 7.5625 * t * t + 0.9375;
            }
            t -= 2.625 / 2.75;
            return 7.5625 * t * t + 0.984375;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.position, v => target.position = v, endValue, duration, "xyz");
        }

        /// <summary>
        /// The snapping argument is ignored here and in the other move shortcuts, unlike DOTween,
        /// which rounds the tweened values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.position, v => target.position = v, new Vector3(endValue, 0, 0), duration, "x");
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.position, v => target.position = v, new Vector3(0, endValue, 0), duration, "y");
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, "xyz");
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, new Vector3(endValue, 0, 0), duration, "x");
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, new Vector3(0, endValue, 0), duration, "y");
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration, "xyz");
        }

        /// <summary>
        /// WorldAxisAdd adds the value to the current angles.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // Each euler angle is interpolated straight from start to end, so Fast mode does not
            // take the shortest way round as DOTween's does; going from 350 to 10 degrees turns
            // through 340 degrees instead of 20.
            return new Tweener(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, "xyz", mode == RotateMode.WorldAxisAdd);
        }
    }
}
