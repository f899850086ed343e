using System;


/// <summary>
/// Enum that tells us what kind of server the app is connected too.
/// MasterServer = normal master server. No world open.
/// GameServer = server of a game.
/// NameServer = name-only server that doesn't do anything (should be used just for login purposes).
/// </summary>
public enum ServerConnection
{
    /// <summary>
    /// MasterServer is the default value, so it is what an unset field reports.
    /// </summary>
    MasterServer, GameServer, NameServer
}
