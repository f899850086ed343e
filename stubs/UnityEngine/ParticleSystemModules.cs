// Stand-in for the Unity engine (UnityEngine): the ParticleSystem modules that scripts set (main's
// start colour, the trigger's colliders) and the particles of its trigger events, which the host
// puts in triggerParticles before it calls OnParticleTrigger.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemTriggerEventType { Inside, Enter }

    public partial class ParticleSystem
    {
        Color startColor = Color.white;
        readonly List<Component> triggerColliders = new List<Component>();
        public readonly Dictionary<ParticleSystemTriggerEventType, List<Particle>> triggerParticles = new Dictionary<ParticleSystemTriggerEventType, List<Particle>>();

        public MainModule main
        {
            get { return new MainModule { system = this }; }
        }

        public TriggerModule trigger
        {
            get { return new TriggerModule { system = this }; }
        }

        public int GetTriggerParticles(ParticleSystemTriggerEventType type, List<Particle> particles)
        {
            particles.Clear();
            List<Particle> list;
            if (triggerParticles.TryGetValue(type, out list)) particles.AddRange(list);
            return particles.Count;
        }

        public struct MainModule
        {
            internal ParticleSystem system;

            public Color startColor
            {
                get { return system.startColor; }
                set { system.startColor = value; }
            }
        }

        public struct TriggerModule
        {
            internal ParticleSystem system;

            public void SetCollider(int index, Component collider)
            {
                while (system.triggerColliders.Count <= index) system.triggerColliders.Add(null);
                system.triggerColliders[index] = collider;
            }
        }

        public struct Particle
        {
        }
    }
}
