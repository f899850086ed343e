// Stand-in for the Unity engine (UnityEngine): 2D physics queries. A raycast is tested against the
// live, enabled box colliders the host placed (their size, offset and transform), on the layers of
// the mask; it returns the nearest hit.
namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D nearest = new RaycastHit2D();
            Vector3 end = origin + direction.normalized * distance;
            // Only box colliders are tested here, whereas Unity's Physics2D.Raycast also hits
            // circle, polygon, capsule, edge and other Collider2D shapes.
            foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector3 a = box.transform.InverseTransformPoint(origin);
                Vector3 b = box.transform.InverseTransformPoint(end);
                Vector2 min = box.offset - box.size * 0.5f, max = box.offset + box.size * 0.5f;
                float enter = 0, exit = 1;
                for (int i = 0; i < 2 && enter <= exit; i++)
                {
                    float from = i == 0 ? a.x : a.y, d = (i == 0 ? b.x : b.y) - from;
                    float lo = i == 0 ? min.x : min.y, hi = i == 0 ? max.x : max.y;
                    if (Mathf.Abs(d) < 1e-6f)
                    {
                        if (from < lo || from > hi) exit = -1;
                        continue;
                    }
                    float t1 = (lo - from) / d, t2 = (hi - from) / d;
                    enter = Mathf.Max(enter, Mathf.Min(t1, t2));
                    exit = Mathf.Min(exit, Mathf.Max(t1, t2));
                }
                if (enter > exit || (nearest.collider != null && enter * distance >= nearest.distance)) continue;
                nearest = new RaycastHit2D { collider = box, distance = enter * distance, point = Vector2.Lerp(origin, end, enter) };
            }
            return nearest;
        }
    }
}
