// Stand-in for the Unity engine's RectOffset: the bottom padding of a layout, kept as set.
namespace UnityEngine
{
    public class RectOffset
    {
        public int bottom;
    }
}
