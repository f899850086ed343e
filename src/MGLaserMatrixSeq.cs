using System.Collections.Generic;

/// <summary>
/// A group of beams fired together, and the wait before the next group.
/// </summary>
[System.Serializable]
public class MGLaserMatrixSeq
{
    public List<MGLaserMatrixBeam> beams;
    public float delayAfter;
}
