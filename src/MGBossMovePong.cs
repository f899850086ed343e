/*
 * While isPlaying is set and the pong ball is moving, it follows the ball each frame. It projects
 * the ball's line of travel onto a horizontal line through the owner's shield, or through this
 * object when there is no shield, and clamps that point to ±limitX. It then eases toward that
 * point plus a random offset that is re-rolled every offsetRefresh seconds. When swingImpactTime
 * is 0 or more it aims swingDistance to one side and starts a left or right swing clip on the
 * owner just before the ball arrives. Play and Stop switch this mode on and off and hand movement
 * back to the owner's mgBossMove.
 */
using UnityEngine;
public class MGBossMovePong : MonoBehaviour
{
    [Tooltip("For blocking homing bullets.")]
    public GameObject obstructor;
    public string animSwingL;
    public string animSwingR;
    public float swingDistance;
    [Tooltip("Set this value to 0 or more to enable swing anims.")]
    public float swingImpactTime = -1;
    public float limitX = 3f;
    public float offset = 1.2f;
    public float moveSpeed = 3f;
    //This is the refresh time for the offset randomization below.
    public float offsetRefresh = 1f;
    public float bossOffsetY = 4f;
    /// <summary>
    /// Starting below zero makes the first moving frame roll a cOffset at once.
    /// </summary>
    private float tillNextOffset = -1f;
    public float moveSpeedMult = 1f;
    public MGBossController owner;
    public bool isPlaying;
    private float cOffset;
    private Vector3 impactPoint;
    private bool isImpact;
    private Transform shieldTransform;
    private string ownerClipName;
    void Update()
    {
        if (!isPlaying) return;
        if (MGPongBall.instance.isMoving)
        {
            // Cached on the first moving frame and not re-checked afterwards, so a shield assigned
            // later is not picked up.
            if (shieldTransform == null)
            {
                if (owner.shield != null) shieldTransform = owner.shield.transform;
                else shieldTransform = transform;
            }
            // Intersects the ball's direction of travel with a horizontal line through the shield,
            // giving where the ball will cross the boss's row.
            isImpact = Math3d.LineLineIntersection(out impactPoint, MGPongBall.instance.transform.position, MGPongBall.instance.rig.velocity.normalized, shieldTransform.position, Vector3.right);
            impactPoint.x = Mathf.Clamp(impactPoint.x, -limitX, limitX);
            // Only x tracks the ball; y is fixed at bossOffsetY and z is 0.
            Vector3 newPos = new Vector3(impactPoint.x + cOffset, bossOffsetY);
            if (swingImpactTime >= 0)
            {
                // Keeps the boss on the side it already occupies. For example, with the boss at
                // x=2, impact at 0, swingDistance 1 and cOffset 0, the target is x=1.
                if (transform.position.x > impactPoint.x)
                {
                    newPos.x += swingDistance;
                }
                else if (transform.position.x < impactPoint.x)
                {
                    newPos.x -= swingDistance;
                }
            }
            if (transform.position != newPos)
            {
                // Lerp closes a fraction of the gap each frame: at deltaTime 0.02, moveSpeed 3 and
                // mult 1 that is 6% while the ball rises and 1.8% while it falls.
                transform.position = Vector3.Lerp(transform.position, newPos, Time.deltaTime * moveSpeed * moveSpeedMult * (MGPongBall.instance.rig.velocity.y > 0 ? 1 : 0.3f));
            }
            if (swingImpactTime >= 0)
            {
                // Swings are only considered while the ball is below the boss and moving upward,
                // that is, approaching.
                if (MGPongBall.instance.transform.position.y < transform.position.y)
                {
                    if (MGPongBall.instance.rig.velocity.y > 0)
                    {
                        // Straight-line distance divided by speed. For example, 3 units at speed 6
                        // gives 0.5 s.
                        float timeToReach = Mathf.Sqrt((transform.position - MGPongBall.instance.transform.position).sqrMagnitude / MGPongBall.instance.rig.velocity.sqrMagnitude);
                        if (timeToReach <= swingImpactTime && !string.IsNullOrEmpty(animSwingR) && !string.IsNullOrEmpty(animSwingL))
                        {
                            ownerClipName = owner.currentClipName;
                            // A swing that is already playing is not restarted.
                            if (ownerClipName != animSwingR && ownerClipName != animSwingL)
                            {
                                // A boss left of the impact swings right, and one to the right
                                // swings left; when the two are exactly equal, no clip plays.
                                if (transform.position.x < impactPoint.x)
                                {
                                    owner.anim.Play(animSwingR, -1, 0f);
                                }
                                else if (transform.position.x > impactPoint.x)
                                {
                                    owner.anim.Play(animSwingL, -1, 0f);
                                }
                            }
                        }
                    }
                }
            }
            // The countdown only runs while the ball moves, so the offset stays fixed during
            // pauses.
            if (tillNextOffset > 0)
            {
                tillNextOffset -= Time.deltaTime;
            }
            else
            {
                tillNextOffset = offsetRefresh;
                cOffset = Random.Range(-offset, offset);
            }
        }
    }
    public void Play()
    {
        // Repeated calls are ignored, so the owner's movement is not stopped twice.
        if (isPlaying) return;
        isPlaying = true;
        // With NewBossMove, isUsingBeam is set before normal movement is stopped, so the next
        // move waits queued. Stop only clears that flag instead of resuming movement.
        if (owner.mgBossMove.NewBossMove)
        {
            owner.isUsingBeam = true;
            owner.mgBossMove.StopMoving(true);
        }
        else owner.mgBossMove.StopMoving(false);
        owner.mgBossMove.KeepStraight(true);
        if (obstructor != null)
        {
            obstructor.SetActive(true);
        }
    }
    public void Stop()
    {
        // Without the guard, a Stop before any Play would resume owner movement that was never
        // stopped.
        if (!isPlaying) return;
        isPlaying = false;
        if (owner.mgBossMove.NewBossMove)
        {
            owner.isUsingBeam = false;
        }
        else owner.mgBossMove.ResumeMoving();
        owner.mgBossMove.KeepStraight(false);
        if (obstructor != null)
        {
            obstructor.SetActive(false);
        }
    }
}
