/*
 * Runs a boss's staged breakup, one stage per call to Next: the first three calls each detach one
 * random wing, the fourth starts the charge effect, and the fifth stops it, flings all remaining
 * wings, destroys destroyObjs, plays the explosion sounds and shakes the camera, while later calls
 * match no stage. Awake gathers the wings by finding wingPath under every child of each
 * MGMirrorContainer below the parent. Explode serves both the single-wing and final stages,
 * reparenting pieces to pieceContainer and turning them into shrinking physics bodies.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MGBossES2019_P0_P1 : MonoBehaviour
{
    public AudioClip acDetach;
    public float[] expTorque = new float[2] { 2, 3 };
    public float expForce = 4;
    public float expGrav;
    public AudioClip acExplode;
    public AudioClip acStarFish;
    private int index;
    private List<Transform> wings = new List<Transform>();
    public string wingPath = "C/Sprite";

    public GameObject[] destroyObjs;
    public ParticleSystem psCharge;
    public ParticleSystem psExplosion;
    public ParticleSystem psDetach;
    public Transform pieceContainer;

    private void Awake()
    {
        foreach(MGMirrorContainer box in transform.parent.GetComponentsInChildren<MGMirrorContainer>(true))
        {
            foreach (Transform child in box.transform.GetChildren())
            {
                // Find returns null when wingPath is absent; such entries stay in the list and
                // Explode skips them.
                wings.Add(child.Find(wingPath));
            }
        }

        if(pieceContainer == null)
        {
            pieceContainer = new GameObject().transform;
            pieceContainer.position = Vector3.zero;
        }
    }

    public void Next()
    {
        switch (index)
        {
            case 0:
            case 1:
            case 2:
                DetachRandomWing();
                break;

            case 3:
                psCharge.Play(true);
                break;

            case 4:
                psCharge.Stop(true);
                if (acExplode != null) StartCoroutine(PlayExplodeSound());
                Explode(psExplosion, wings.ToArray());
                foreach (GameObject o in destroyObjs) Destroy(o);
                GetComponentInParent<MGBossController>().minMainShotCount = 3;
                UIGameplay.instance.mCamera.ShakeCamera();
                break;
        }

        index++;
    }

    IEnumerator PlayExplodeSound()
    {
        // Three explosion sounds 0.005 s apart, then the starfish clip one gap later.
        for(int i = 0; i < 3; i++)
        {
            SoundManager.instance.PlaySoundFx(acExplode);
            yield return new WaitForSeconds(0.005f);
        }

        if(acStarFish != null)
        {
            yield return new WaitForSeconds(0.005f);
            SoundManager.instance.PlaySoundFx(acStarFish);
        }
    }

    public void DetachRandomWing()
    {
        // A missing wing (null, or none left) detaches nothing, and the step still counts.
        Transform wing = wings.Count > 0 ? wings.GetRandomElement() : null;
        wings.Remove(wing);

        if(psDetach != null && wing != null)
        {
            psDetach.transform.position = wing.position;
        }
        if (acDetach != null) SoundManager.instance.PlaySoundFx(acDetach);

        Explode(psDetach, wing);
    }

    public void Explode(ParticleSystem ps, params Transform[] deadExpPieces)
    {
        if(ps != null)
        {
            ps.gameObject.SetActive(true);
            ps.Play();
        }

        foreach (Transform piece in deadExpPieces)
        {
            // Skips missing pieces and ones already hidden by an earlier shrink tween.
            if (piece == null || !piece.gameObject.activeSelf) continue;

            piece.SetParent(pieceContainer);

            var rig = piece.gameObject.GetOrAddComponent<Rigidbody2D>();
            rig.gravityScale = expGrav;

            var dir = piece.transform.up;
            // Impulse along the piece's own up axis; with expForce 4 its size is 2.8 to 4.
            rig.AddForce(dir * expForce * UnityEngine.Random.Range(0.7f, 1f), ForceMode2D.Impulse);
            // Spin has a random sign: with expTorque {2, 3} it is 2 to 3 or -3 to -2.
            rig.AddTorque(Random.value > 0.5f ? Random.Range(expTorque[0], expTorque[1]) : Random.Range(-expTorque[0], -expTorque[1]), ForceMode2D.Impulse);

            // Shrinks to 0.001 over 1.5 s, then hides the piece; the null check covers a piece
            // destroyed before the tween ends.
            DOTween.To(() => piece.localScale, x => piece.localScale = x, Vector3.one * 0.001f, 1.5f)
                .SetEase(Ease.InQuad)
                .OnComplete(() =>
                {
                    if (piece != null) piece.gameObject.SetActive(false);
                });
        }
    }
}
