/*
 * Four gizmo shapes, wire and solid variants of sphere and cube, numbered 0 to 3.
 */
namespace ExitGames.Client.GUI
{
    public enum GizmoType
    {
        WireSphere,
        Sphere,
        WireCube,
        Cube
    }
}
