using UnityEngine;

/// <summary>
/// Per configured PhotonView: Controls if and how data of PUN's PhotonView gets sent via the network.
/// </summary>
public enum ViewSynchronization
{
    /// <summary>Off</summary>
    Off,

    /// <summary>Reliable Delta Compressed</summary>
    ReliableDeltaCompressed,

    /// <summary>Unreliable</summary>
    Unreliable,

    /// <summary>Unreliable On Change</summary>
    UnreliableOnChange
}
