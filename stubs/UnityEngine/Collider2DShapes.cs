// Stand-in for the Unity engine (UnityEngine): the 2D collider shapes. They keep their shape and are
// switched on and off; the host calls the trigger messages.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one, offset;
    }

    public class EdgeCollider2D : Collider2D
    {
    }
}
