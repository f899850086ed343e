// Stand-in for the Unity engine (UnityEngine): LineRenderer keeps its widths and points and draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        public float startWidth = 1, endWidth = 1, widthMultiplier = 1;
        /// <summary>
        /// A public list in this stub; the engine keeps the points internal behind positionCount
        /// and GetPosition.
        /// </summary>
        public readonly List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };

        public void SetVertexCount(int count)
        {
            while (positions.Count < count) positions.Add(Vector3.zero);
            positions.RemoveRange(count, positions.Count - count);
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public void SetPositions(Vector3[] points)
        {
            for (int i = 0; i < points.Length && i < positions.Count; i++) positions[i] = points[i];
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }
    }
}
