using System.Collections;
using UnityEngine;

/// <summary>
/// One beam of a laser matrix: it charges for chargeTime, fires its beam for lifeTime, then goes
/// off. Both times follow the matrix's timeMult.
/// </summary>
public class MGLaserMatrixBeam : MonoBehaviour
{
    public MGLaserMatrix owner;
    public float chargeTime;
    public float lifeTime;
    public AudioSource asCharge;
    public AudioSource asBeam;
    public ParticleSystem psCharge;
    public GameObject beam;

    public void Play()
    {
        gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(_Play());
    }

    IEnumerator _Play()
    {
        beam.SetActive(false);
        if (psCharge != null) psCharge.Play(true);
        if (asCharge != null) asCharge.Play();
        yield return new WaitForSeconds(chargeTime * owner.timeMult);
        if (psCharge != null) psCharge.Stop(true);
        beam.SetActive(true);
        if (asBeam != null) asBeam.Play();
        yield return new WaitForSeconds(lifeTime * owner.timeMult);
        Stop();
    }

    public void Stop()
    {
        StopAllCoroutines();
        if (psCharge != null) psCharge.Stop(true);
        gameObject.SetActive(false);
    }
}
