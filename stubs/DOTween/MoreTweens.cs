// Stand-in for DOTween (DG.Tweening): paths (linear or Catmull-Rom through the waypoints, from where the
// target is), loops (Restart plays again from the start, Yoyo back and forth; -1 for ever), colour, rotation, local moves and jumps, and pausing, playing and killing a target's tweens.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Ignore, Full3D }

    public enum LoopType { Restart, Yoyo }

    public static class MoreTweens
    {
        internal static T On<T>(T tween, object target) where T : Tween
        {
            tween.target = target;
            return tween;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStepComplete = action;
            return t;
        }

        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            var points = new List<Vector3>();
            var lengths = new List<float>();
            return TweenDriver.Add(new Tweener
            {
                target = target,
                duration = duration,
                begin = () =>
                {
                    var way = new List<Vector3> { target.position };
                    way.AddRange(path);
                    points.Clear();
                    points.Add(way[0]);
                    for (int i = 1; i < way.Count; i++)
                    {
                        if (pathType == PathType.Linear)
                        {
                            points.Add(way[i]);
                            continue;
                        }
                        Vector3 p0 = way[Mathf.Max(i - 2, 0)], p1 = way[i - 1], p2 = way[i], p3 = way[Mathf.Min(i + 1, way.Count - 1)];
                        for (int s = 1; s <= resolution; s++)
                        {
                            float u = (float)s / resolution;
                            points.Add(0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * u * u + (3 * p1 - p0 - 3 * p2 + p3) * u * u * u));
                        }
                    }
                    lengths.Clear();
                    lengths.Add(0);
                    for (int i = 1; i < points.Count; i++) lengths.Add(lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]));
                },
                update = p =>
                {
                    float at = p * lengths[lengths.Count - 1];
                    int i = 1;
                    while (i < points.Count - 1 && lengths[i] < at) i++;
                    if (points.Count == 1) target.position = points[0];
                    else
                    {
                        float seg = lengths[i] - lengths[i - 1];
                        target.position = Vector3.Lerp(points[i - 1], points[i], seg > 0 ? (at - lengths[i - 1]) / seg : 1);
                    }
                }
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(new Tweener { target = target }, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return On(DOTween.To(() => target.localPosition.y, y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue, duration), target);
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            Color from = Color.white;
            return TweenDriver.Add(new Tweener { target = target, duration = duration, begin = () => from = target.color, update = p => target.color = Color.Lerp(from, endValue, p) });
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Quaternion from = Quaternion.identity;
            return TweenDriver.Add(new Tweener { target = target, duration = duration, begin = () => from = target.rotation, update = p => target.rotation = Quaternion.Slerp(from, endValue, p) });
        }

        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            return ShortcutExtensions.Jump(target, () => target.localPosition, v => target.localPosition = v, endValue, jumpPower, numJumps, duration);
        }

        /// complete first moves each tween to its end (a finite loop count's last loop).
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenDriver.Kill(target, complete);
        }

        public static int DOPause(this Component target)
        {
            return ForTarget(target, t => t.paused = true);
        }

        public static int DOPlay(this Component target)
        {
            return ForTarget(target, t => t.paused = false);
        }

        static int ForTarget(object target, System.Action<Tween> action)
        {
            // Every active tween of the target is counted, even one already paused or already
            // playing, while DOTween counts only the tweens whose state the call changed.
            int n = 0;
            foreach (Tween t in TweenDriver.tweens)
                if (t.active && ReferenceEquals(t.target, target))
                {
                    action(t);
                    n++;
                }
            return n;
        }
    }
}
