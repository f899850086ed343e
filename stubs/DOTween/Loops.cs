// Stand-in for DOTween (DG.Tweening): loops. A tween set to loop plays again from its start
// (Restart) or back and forth (Yoyo) that many times, -1 for ever.
namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }

    public static class TweenLoopExtensions
    {
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }
}
