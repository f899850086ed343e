// Stand-in for DOTween (DG.Tweening): a small tweener. Tweens start on the next frame after their
// delay, move their values with Time.deltaTime times their timeScale through their ease (OutQuad
// unless set), then complete and are killed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Linear, OutQuad, OutCubic, OutQuint, OutSine, OutElastic, InQuad, InQuint, InOutQuad }

    public class Tween
    {
        public float timeScale = 1;
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal Action begin;
        internal Action<float> update;
        internal TweenCallback onComplete;
        internal bool active = true, started, paused;
        internal object target;
        internal int loops = 1, completedLoops;
        internal LoopType loopType;
        internal TweenCallback onStepComplete;

        internal float Eased(float p)
        {
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.OutCubic: return 1 - Mathf.Pow(1 - p, 3);
                case Ease.OutQuint: return 1 - Mathf.Pow(1 - p, 5);
                case Ease.OutSine: return Mathf.Sin(p * Mathf.PI / 2);
                case Ease.OutElastic: return p <= 0 || p >= 1 ? p : Mathf.Pow(2, -10 * p) * Mathf.Sin((p * 10 - 0.75f) * (2 * Mathf.PI / 3)) + 1;
                case Ease.InQuad: return p * p;
                case Ease.InQuint: return p * p * p * p * p;
                case Ease.InOutQuad: return p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
                default: return 1 - (1 - p) * (1 - p);
            }
        }
    }

    public class Tweener : Tween
    {
    }

    public sealed class Sequence : Tween
    {
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0;
            return TweenDriver.Add(new Tweener { duration = duration, begin = () => from = getter(), update = p => setter(from + (endValue - from) * p) });
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return To(new Tweener(), () => getter(), v => setter(v), endValue, duration);
        }

        internal static T To<T>(T tween, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) where T : Tween
        {
            Vector3 from = Vector3.zero;
            tween.duration = duration;
            tween.begin = () => from = getter();
            tween.update = p => setter(from + (endValue - from) * p);
            return TweenDriver.Add(tween);
        }
    }

    public static class TweenExtensions
    {
        public static bool IsActive(this Tween t)
        {
            return t.active;
        }

        public static bool IsPlaying(this Tween t)
        {
            // A paused tween still counts as playing here, unlike DOTween, whose IsPlaying gives
            // false while a tween is paused.
            return t.active;
        }

        public static void Kill(this Tween t)
        {
            t.active = false;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            // The snapping argument is ignored in this stub, while DOTween rounds the moved values
            // to whole numbers when it is true.
            return DOTween.To(new Tweener { target = target }, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return MoreTweens.On(DOTween.To(() => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration), target);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return MoreTweens.On(DOTween.To(() => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration), target);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            // The snapping argument is ignored here too, unlike DOTween, which snaps the local
            // position to whole numbers when it is set.
            return DOTween.To(new Tweener { target = target }, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOTween.To(new Tweener { target = target }, () => target.localScale, v => target.localScale = v, Vector3.one * endValue, duration);
        }

        /// Moves to endValue while hopping numJumps times, jumpPower high.
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            return Jump(target, () => target.position, v => target.position = v, endValue, jumpPower, numJumps, duration);
        }

        internal static Sequence Jump(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            Vector3 from = Vector3.zero;
            return TweenDriver.Add(new Sequence
            {
                target = target,
                duration = duration,
                begin = () => from = get(),
                update = p => set(from + (endValue - from) * p + Vector3.up * jumpPower * Mathf.Abs(Mathf.Sin(Mathf.PI * numJumps * p)))
            });
        }

        /// Random offsets around the start position that fade out, back at the start at the end.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength)
        {
            Vector3 from = Vector3.zero;
            // Each frame picks a fresh random offset, unlike DOTween, whose shake passes through a
            // set number of points given by its vibrato argument.
            return TweenDriver.Add(new Tweener
            {
                target = target,
                duration = duration,
                begin = () => from = target.position,
                update = p => target.position = from + (p < 1 ? UnityEngine.Random.insideUnitSphere * strength * (1 - p) : Vector3.zero)
            });
        }
    }

    /// Runs the tweens in its Update, on a hidden object made when the first tween is added.
    class TweenDriver : MonoBehaviour
    {
        static TweenDriver driver;
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static T Add<T>(T tween) where T : Tween
        {
            if (driver == null)
            {
                tweens.Clear();
                var go = new GameObject("[DOTween]") { hideFlags = HideFlags.HideInHierarchy };
                DontDestroyOnLoad(go);
                driver = go.AddComponent<TweenDriver>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static int Kill(object target, bool complete)
        {
            int killed = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.target != target) continue;
                killed++;
                t.active = false;
                if (!complete) continue;
                if (!t.started)
                {
                    t.started = true;
                    t.begin();
                }
                if (t.loops > 0) t.completedLoops = t.loops - 1;
                t.update(t.loopType == LoopType.Yoyo && t.completedLoops % 2 == 1 ? 0 : 1);
                if (t.onComplete != null) t.onComplete();
            }
            return killed;
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.paused) continue;
                float dt = Time.deltaTime * t.timeScale;
                if (t.delay > 0)
                {
                    t.delay -= dt;
                    continue;
                }
                if (!t.started)
                {
                    t.started = true;
                    t.begin();
                }
                else t.elapsed += dt;
                float p = t.duration > 0 ? Mathf.Min(t.elapsed / t.duration, 1) : 1;
                t.update(t.Eased(t.loopType == LoopType.Yoyo && t.completedLoops % 2 == 1 ? 1 - p : p));
                if (p < 1) continue;
                t.completedLoops++;
                if (t.onStepComplete != null) t.onStepComplete();
                if (t.loops < 0 || t.completedLoops < t.loops)
                {
                    t.elapsed = 0;
                    continue;
                }
                t.active = false;
                if (t.onComplete != null) t.onComplete();
            }
            tweens.RemoveAll(t => !t.active);
        }
    }
}
