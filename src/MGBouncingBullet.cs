/*
 * Bounces a bullet off colliders named nameFilter by raycasting ahead each frame. A matching hit
 * stores the contact point and the reflected direction. The bullet turns once it is within
 * bounceDistance of that point or starts moving away from it, then tracking resets and a short
 * cooldown suspends raycasts.
 */
using UnityEngine;

//This stuff is hard-coded
public class MGBouncingBullet : MonoBehaviour
{
    public AudioClip acBounce;

    public int maxBounces; //limit max bounces
    public LayerMask layer;
    public ParticleSystem psBounce;
    public string nameFilter = "BoxReflect";
    public GameObject ebull; //stop handle bouncing logic when bullet is inactive

    private float bounceDistance = 0.1f;
    private float rayLength = 1f;
    private float bounceCooldown = .1f;
    
    private float lastDistance;
    private int curBounces;
    private float curBounceCooldown = -1;

    private Vector2 lastHitPoint;
    private Vector2 lastResult;

    private void OnEnable()
    {
        // Re-enabling restores the full bounce allowance.
        curBounces = 0;
        Init();
    }

    void Update()
    {
        if (curBounceCooldown > 0)
            curBounceCooldown -= Time.deltaTime;

        CastRay();
    }

    public void Init()
    {
        lastHitPoint = Vector2.zero;
        lastDistance = 0;
        curBounceCooldown = -1;
        lastResult = Vector2.zero;
    }

    public void CastRay()
    {
        if (curBounceCooldown > 0)
            return;

        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.up, rayLength, layer);
        CheckBounce(hit);
    }

    private void CheckBounce(RaycastHit2D hit)
    {
        if (hit.collider != null)
        {
            if (string.IsNullOrEmpty(nameFilter) || hit.collider.name == nameFilter)
            {
                lastHitPoint = hit.point;
                // Reflects the current heading, using the hit object's right axis as the normal.
                lastResult = Vector2.Reflect(transform.up, hit.transform.right);
            }
        }

        // Vector2.zero means no remembered hit; a stored point stays tracked even on frames whose
        // ray misses.
        if(lastHitPoint != Vector2.zero)
        {
            float dist = (lastHitPoint - (Vector2)transform.position).magnitude;
            // A growing distance means the closest approach has passed; e.g. 0.3 then 0.35
            // triggers the bounce.
            if (dist <= bounceDistance || (lastDistance > 0 && lastDistance < dist))
            {
                Bounce(lastResult);
            }
            else
            {
                lastDistance = dist;
            }
        }        
    }

    private bool IsOffscreen()
    {
        return transform.localPosition.y <= -EBull.limitY || transform.localPosition.y >= EBull.limitY || transform.localPosition.x <= -EBull.limitX || transform.localPosition.x >= EBull.limitX;
    }

    private void Bounce(Vector2 direction)
    {
        if (ebull != null && !ebull.activeSelf)
        {
            return;
        }

        // A maxBounces of 0 or less allows unlimited bounces.
        if (maxBounces > 0 && curBounces >= maxBounces)
        {            
            return;
        }

        curBounces++;
        if (psBounce != null && !IsOffscreen()) psBounce.Play(true);
        if (acBounce != null) SoundManager.instance.PlaySoundFx(acBounce);


        // Keeps the forward axis and points up along the new direction.
        transform.rotation = Quaternion.LookRotation(transform.forward, direction);
        

        Init();
        curBounceCooldown = bounceCooldown;
    }
}
