/*
 * On Awake it pushes chargeTime, lifeTime and the optional shared audio sources into every child
 * MGLaserMatrixBeam, including inactive ones, and sets their owner. Play walks the sequences in
 * order. It fires every beam of a step together, then waits delayAfter × timeMult before the next
 * step. Stop cancels the pending steps and stops every beam in every sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class MGLaserMatrix : MonoBehaviour
{
    public AudioSource asCharge;
    public AudioSource asBeam;
    public List<MGLaserMatrixSeq> sequences;
    public float chargeTime = 0.5f;
    public float lifeTime = 1f;
    public bool playOnAwake = true;
    public float timeMult = 1f;
    void Awake()
    {
        MGLaserMatrixBeam[] beams = GetComponentsInChildren<MGLaserMatrixBeam>(true);
        foreach (MGLaserMatrixBeam item in beams)
        {
            item.owner = this;
            item.chargeTime = chargeTime;
            item.lifeTime = lifeTime;
            // Beams keep their own sources when the matrix has none.
            if (asCharge != null) item.asCharge = asCharge;
            if (asBeam != null) item.asBeam = asBeam;
        }
    }
    private void OnEnable()
    {
        if (playOnAwake)
        {
            Play();
        }
    }
    public void Play()
    {
        // A second call while one run is active starts an overlapping run.
        StartCoroutine(_Play());
    }
    IEnumerator _Play()
    {
        foreach (MGLaserMatrixSeq seq in sequences)
        {
            foreach (MGLaserMatrixBeam item in seq.beams)
            {
                item.Play();
            }
            yield return new WaitForSeconds(seq.delayAfter * timeMult);
        }
    }
    public void Stop()
    {
        // Stops later steps from firing after the beams are stopped.
        StopAllCoroutines();
        foreach (MGLaserMatrixSeq seq in sequences)
        {
            foreach (MGLaserMatrixBeam item in seq.beams)
            {
                item.Stop();
            }
        }
    }
}
