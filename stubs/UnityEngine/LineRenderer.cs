// Stand-in for the Unity engine (UnityEngine): LineRenderer keeps its widths and draws nothing.
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        public float startWidth = 1, endWidth = 1;
    }
}
