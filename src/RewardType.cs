using UnityEngine;

/// <summary>
/// This type is separate from BraroTo.Data.RewardType; code written without the namespace resolves
/// to this global one.
/// </summary>
public enum RewardType
{
    NormalChess,
    EpicChess,
    Crystal
}
