using UnityEngine;

/// <summary>
/// A ship skin's animations: intro, explosion, and the firing speed multiplier.
/// </summary>
public class MGShipSkinController : MonoBehaviour
{
    public Animator anim;

    public void PlayIntro()
    {
        anim.Play("Intro");
    }

    public void Explode()
    {
        anim.Play("Explode");
    }

    public void SetSpeed(float speed)
    {
        anim.speed = speed;
    }
}
