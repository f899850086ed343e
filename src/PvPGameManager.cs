using UnityEngine;

/// <summary>
/// The PvP battle; playerData is the local player's state shared with the other players.
/// </summary>
public class PvPGameManager : MonoBehaviour
{
    public static PvPPlayerData playerData = new PvPPlayerData();
}
