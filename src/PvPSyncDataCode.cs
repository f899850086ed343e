/*
 * Sync codes numbered implicitly 0 to 13 with None first; inserting a member renumbers every later
 * code.
 */
using UnityEngine;

public enum PvPSyncDataCode
{
    None,
    LevelData,
    RoomDataChange,
    GameDataChange,
    LoadGamePlayCompleted,
    LoadRoomCompleted,
    ResetState,
    WinOnReachTargetFirst,
    Death,
    StartCountDown,
    StopCountDown,
    RequestReplay,
    EndGamePlayersData,
    ResetLoadRoomCompleted
}
