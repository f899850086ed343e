using UnityEngine;

/// <summary>
/// The timed event's clock; the start-up scene enables it with the other managers, and it then
/// reads the event from the server.
/// </summary>
public class TimeEvent : MonoBehaviour
{

    /// <summary>
    /// The event phase (0 none, 1 before the event, 2 running, 3 ended with rewards) and the
    /// seconds left in it, counted down in real time.
    /// </summary>
    public static int status;
    public static int seconds;
    float elapsed;

    void Start()
    {
        gameObject.AddComponent<GetEventInfoBehaviour>().PostRequest(new GetEventInfoRequest());
    }

    void Update()
    {
        elapsed += Time.unscaledDeltaTime;
        for (; elapsed >= 1f; elapsed -= 1f)
        {
            if (seconds > 0)
                seconds--;
        }
    }
}
