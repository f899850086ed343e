// Stand-in for DOTween (DG.Tweening): loops and killing a target's tweens.
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }

    public static class LoopExtensions
    {
        /// loops -1 repeats for ever; Yoyo runs every second loop backwards.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        /// Kills the tweens made on this target; complete first moves each to its end (a finite loop count's last loop).
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenDriver.Kill(target, complete);
        }
    }
}
