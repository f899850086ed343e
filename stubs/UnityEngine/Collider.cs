// Stand-in for the Unity engine (UnityEngine): colliders. Nothing collides by itself: the host calls
// the collision and trigger messages.
namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class Collider2D : Behaviour
    {
    }
}
