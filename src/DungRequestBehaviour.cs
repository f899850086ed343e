/// <summary>
/// Holds the game-server calls that screens make through its static members.
/// </summary>
public class DungRequestBehaviour : Singleton<DungRequestBehaviour>
{
    public static ReadUserActiveBehaviour mReadUserActive;

    protected override void Awake()
    {
        base.Awake();
        mReadUserActive = gameObject.AddComponent<ReadUserActiveBehaviour>();
    }
}
