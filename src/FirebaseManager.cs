/// <summary>
/// Firebase events of the game; enabled by the start-up scene.
/// </summary>
public class FirebaseManager : TSingleton<FirebaseManager>
{
}
