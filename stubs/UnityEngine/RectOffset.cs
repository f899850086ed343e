// Stand-in for the Unity engine's RectOffset: the four paddings of a layout, kept as set.
namespace UnityEngine
{
    public class RectOffset
    {
        public int left, right, top, bottom;
    }
}
