// Stand-in for Unity's ParticleSystem (no particles are simulated; module structs write through to their system).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float startSize = 1f;

        /// <summary>
        /// Starts false and changes only through Play or Stop: unlike Unity, a system never starts
        /// by itself on awake, and a non-looping one never stops by itself when its duration ends.
        /// </summary>
        [System.NonSerialized] bool playing;
        float radius = 1f;
        MinMaxCurve rate = 10f;

        /// <summary>True from Play until Stop.</summary>
        public bool isPlaying
        {
            get { return playing; }
        }

        public ShapeModule shape
        {
            get { return new ShapeModule(this); }
        }

        public EmissionModule emission
        {
            get { return new EmissionModule(this); }
        }

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                p.playing = true;
            }
        }

        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                p.playing = false;
            }
        }

        ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
        }

        public struct ShapeModule
        {
            readonly ParticleSystem system;

            internal ShapeModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float radius
            {
                get { return system.radius; }
                set { system.radius = value; }
            }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            /// <summary>Particles per second.</summary>
            public MinMaxCurve rate
            {
                get { return system.rate; }
                set { system.rate = value; }
            }
        }

        public struct MinMaxCurve
        {
            public float constantMax;

            public MinMaxCurve(float constant)
            {
                constantMax = constant;
            }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }
    }
}
