using UnityEngine;

/// <summary>
/// One of the request components RequestMananger holds; no caller in the build sends through it yet.
/// </summary>
public class ReadTopAllTournamentBehaviour : MonoBehaviour
{
}
