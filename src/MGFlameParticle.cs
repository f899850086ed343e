/*
 * Turns flame particles that touch the player into temperature changes. Start registers the
 * player's 3D collider as trigger slot 0, and each trigger callback adds perHit per entering
 * particle.
 */
using System.Collections.Generic;
using UnityEngine;

public class MGFlameParticle : MonoBehaviour
{
    public ParticleSystem ps;

    [Tooltip("If true, this will affect player.")]
    public bool isEnemy = true;
    public float tempPerHit = 3f;

    private ParticleSystem.TriggerModule trig;

    List<ParticleSystem.Particle> enter = new List<ParticleSystem.Particle>();

    private float perHit;

    void Start()
    {
        if(ps == null) ps = GetComponent<ParticleSystem>();
        if(ps != null)
        {
            trig = ps.trigger;
            if(isEnemy)
            {
                trig.SetCollider(0, Player.Instance.col3D);
            }          
        }
    }

    void OnParticleTrigger()
    {
        if(isEnemy)
        {
            // fetch the particles that caused the trigger to occur
            ps.GetTriggerParticles(ParticleSystemTriggerEventType.Enter, enter);

            perHit = tempPerHit;
            // Heat against a fire shield, or cold against an ice shield, is halved; e.g. 3 becomes
            // 1.5.
            if (tempPerHit > 0 && PlayerController.Instance.shieldType == ShieldType.Fire ||
                tempPerHit < 0 && PlayerController.Instance.shieldType == ShieldType.Ice)
            {
                perHit *= 0.5f;
            }

            // Adds once per particle entering this frame, so three particles at perHit 3 add 9.
            foreach (ParticleSystem.Particle hit in enter)
            {
                Player.Instance.AddTempInFrame(perHit);
            }
        }
    }
}
