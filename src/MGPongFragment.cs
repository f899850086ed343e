/// <summary>
/// A piece of the pong ball.
/// </summary>
[System.Serializable]
public class MGPongFragment
{
}
