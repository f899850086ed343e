/*
 * Drives a pong-style ball on a Rigidbody2D and fires a shot when it touches a goal. Awake sets
 * the static instance, detaches the intro effect and hides the ball. StartMoving plays a scale-in
 * intro and launches the ball after a delay, while Update keeps its speed between minVelocity and
 * maxVelocity and pushes it off near-horizontal paths. Touching an object named by a goal string
 * picks shot's bullet prefab and fires it, and StopMoving cancels a pending launch and freezes the
 * ball.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MGWaypointList
{
    public List<Transform> waypoints;
}

public class MGPongBall : MonoBehaviour
{
    //bounce off collision
    //if collide with goal -> goal logic

    public static MGPongBall instance;
    public Rigidbody2D rig;
    public Collider2D col;
    public float maxVelocity = 15;
    public float minVelocity = 10;
    public float moveSpeed = 1;

    public float curMoveSpeed;
    public bool isMoving;
    public string playerGoal = "PlayerGoal";
    public string enemyGoal = "EnemyGoal";

    public List<MGPongFragment> fragments = new List<MGPongFragment>();

    private Vector2 prevVel = Vector2.zero;

    public AudioClip acIntro;
    public AudioClip acBounce;
    public ParticleSystem psImpact;
    public ParticleSystem psIntro;

    public float minAngle = 20;

    private Tween twnIntro;

    public UbhBaseShot shot;
    public GameObject prefabPlayerBullet;
    public GameObject prefabEnemyBullet;

    private void Awake()
    {
        instance = this;
        if(psIntro != null)
        {
            psIntro.gameObject.GetOrAddComponent<MGAttachExistance>().target = gameObject;
            psIntro.transform.parent = null;
        }

        // Starts hidden; activate it before StartMoving, since a coroutine cannot start on an
        // inactive object.
        gameObject.SetActive(false);
    }

    private float velMag;

    private void Update()
    {
        if (isMoving)
        {
            velMag = rig.velocity.magnitude;
            if(velMag == 0)
            {
                // A stopped ball is nudged along last frame's direction, or up if there was none.
                rig.AddForce(10 * moveSpeed * (prevVel != Vector2.zero ? prevVel.normalized : Vector2.up));
            }
            else if (velMag < minVelocity)
            {
                // e.g. minVelocity 10 turns (3, 4) into (6, 8).
                rig.velocity = rig.velocity.normalized * minVelocity;
            }

            rig.velocity = Vector2.ClampMagnitude(rig.velocity, maxVelocity);

            // Vector2.Angle is unsigned, so only paths within minAngle of +x count; (10, 1) is
            // about 6 degrees and gets a vertical push.
            if (Vector2.Angle(rig.velocity, Vector2.right) < minAngle)
            {
                rig.AddForce(10 * moveSpeed * (rig.velocity.y < 0 ? Vector2.down : Vector2.up));
            }
        }

        prevVel = rig.velocity;
    }

    //called from outside
    public void StartMoving(float angle, float delay = 2f)
    {
        if(delay > 0)
        {
            if(psIntro != null)
            {
                psIntro.transform.position = transform.position;
                psIntro.Play(true);
            }

            if (twnIntro != null && twnIntro.IsActive()) twnIntro.Kill();
            transform.localScale = Vector3.zero;

            // With delay 2 the ball stays at scale 0 for 1.5 s, then grows over 0.5 s, and the
            // launch follows at 2.2 s.
            twnIntro = transform.DOScale(1, delay * 0.25f).SetDelay(delay * 0.75f).SetEase(Ease.OutElastic);
            if (acIntro != null) SoundManager.instance.PlaySoundFx(acIntro);
        }

        StartCoroutine(DelayMoving(angle, delay));
    }

    IEnumerator DelayMoving(float angle, float delay)
    {
        yield return new WaitForSeconds(delay * 1.1f);

        isMoving = true;
        curMoveSpeed = moveSpeed;
        // Angle 0 launches along +y and 90 along -x.
        transform.rotation = Quaternion.Euler(0, 0, angle);

        rig.AddForce(transform.up * moveSpeed * 0.25f, ForceMode2D.Impulse);
        rig.AddTorque(MGUtils.GetRandomPosOrNeg(3f, 6f), ForceMode2D.Impulse);
    }

    public void StopMoving()
    {
        // Also cancels a launch still waiting in DelayMoving.
        StopAllCoroutines();
        isMoving = false;
        rig.velocity = Vector2.zero;
        rig.angularVelocity = 0;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == enemyGoal) OnGoal(true);
        else if (collision.gameObject.name == playerGoal) OnGoal(false);

        if(collision.contacts.Length > 0)
        {
            if(psImpact != null)
            {
                psImpact.transform.position = collision.contacts[0].point;
                psImpact.Play(true);
            }

            if (acBounce != null) SoundManager.instance.PlaySoundFx(acBounce);
        }
    }

    public void OnGoal(bool isEnemyGoal)
    {
        // Reaching the enemy goal fires player bullets; the player goal fires enemy bullets.
        if (isEnemyGoal)
        {
            MGDebug.Log(DevId.Syvaza, "Pong hits enemy's goal!");

            if(shot != null)
            {
                shot._BulletPrefab = prefabPlayerBullet;
            }
        }
        else
        {
            MGDebug.Log(DevId.Syvaza, "Pong hits player's goal!");

            if (shot != null)
            {
                shot._BulletPrefab = prefabEnemyBullet;
            }
        }

        if(shot != null)
        {
            shot.Shot();
        }
    }
}
