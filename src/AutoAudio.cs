/// <summary>
/// Empty MonoBehaviour with no fields or behaviour of its own.
/// </summary>
public class AutoAudio : UnityEngine.MonoBehaviour
{

}
