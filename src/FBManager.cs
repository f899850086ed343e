/// <summary>
/// Facebook login and events; the player stays logged out until a login.
/// </summary>
public class FBManager : SingletonGame<FBManager>
{
}
