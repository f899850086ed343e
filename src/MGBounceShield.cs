/*
 * Reacts to physical hits on a shield when psImpact is set and the collider passes the name and
 * layer filters. It plays the impact effect at the first contact, knocks the shield effect away
 * from that point and tweens it back, and plays a sound. It can also cap the colliding body's
 * vertical speed. Awake records the shield effect's rest position once.
 */
using DG.Tweening;
using UnityEngine;

public class MGBounceShield : MGShield
{
    public AudioClip acBounce;
    private Tween twnBounce;
    private Vector3 oriShieldPos;

    public float shieldKnockDistance = 0.3f;
    public string nameFilter;
    public LayerMask bounceLayer;

    [Tooltip("Workaround for collision glitch")]
    public float pierceSpeedLimit;

    protected override void Awake()
    {
        base.Awake();
        if(psShield != null)
        {
            oriShieldPos = psShield.transform.localPosition;
        }
    }

    protected override void OnCollide(Collider2D collision)
    {
        base.OnCollide(collision);
    }

    public void Bounce(Transform projectile)
    {
        PlayBounceAnim();
    }

    public void PlayBounceAnim()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (psImpact != null)
        {
            if (string.IsNullOrEmpty(nameFilter) || collision.collider.name == nameFilter)
            {
                // True only when the collider's layer bit is already in bounceLayer, so OR-ing it
                // in changes nothing.
                if (bounceLayer.value == (bounceLayer.value | (1 << collision.gameObject.layer)) && collision.contacts.Length > 0)
                {
                    psImpact.transform.position = collision.contacts[0].point;
                    psImpact.Play(true);

                    if (psShield != null)
                    {
                        // Kill the running return tween and reset first, so repeated hits push
                        // from the rest position instead of stacking offsets.
                        if (twnBounce != null && twnBounce.IsActive()) twnBounce.Kill();
                        psShield.transform.localPosition = oriShieldPos;
                        // Moves shieldKnockDistance world units along the line from the contact
                        // point to the shield.
                        psShield.transform.position += (psShield.transform.position - (Vector3)collision.contacts[0].point).normalized * shieldKnockDistance;

                        twnBounce = psShield.transform.DOLocalMove(oriShieldPos, 0.3f, false);
                    }

                    if (acBounce != null) SoundManager.instance.PlaySoundFx(acBounce);

                    // A shield above y 0 caps upward speed, otherwise downward; e.g. limit 5 turns
                    // vy 8 into 5.
                    if (pierceSpeedLimit > 0)
                    {
                        if (transform.position.y > 0)
                        {
                            if (collision.rigidbody.velocity.y > pierceSpeedLimit)
                            {
                                collision.rigidbody.velocity = new Vector2(collision.rigidbody.velocity.x, pierceSpeedLimit);
                            }
                        }
                        else
                        {
                            if (collision.rigidbody.velocity.y < -pierceSpeedLimit)
                            {
                                collision.rigidbody.velocity = new Vector2(collision.rigidbody.velocity.x, -pierceSpeedLimit);
                            }
                        }
                    }
                }
            }
        }
    }
}
