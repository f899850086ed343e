using UnityEngine;

/// <summary>
/// Counts the whole seconds a battle has run; the end screens show them.
/// </summary>
public class TimeController : MonoBehaviour
{
    public int timebonus;
    float elapsed;

    void Update()
    {
        elapsed += Time.deltaTime;
        timebonus = (int)elapsed;
    }
}
