// Stand-in for the Unity engine (sprites, trails, particles, camera): not the engine; placeholders that only hold state, nothing is drawn.
namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// Here texture and pixelsPerUnit are plain settable fields, but in Unity both are
        /// read-only and fixed when the sprite is created.
        /// </summary>
        public Texture2D texture;
        public float pixelsPerUnit = 100f;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class TrailRenderer : Component
    {
        public Color startColor = Color.white;

        public void Clear() { } // no trail points are kept
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class ParticleSystem : Component
    {
        MinMaxGradient startColor = new MinMaxGradient(Color.white);
        MinMaxCurve startRotation;
        float rateOverTimeMultiplier = 1f, rateOverDistanceMultiplier = 1f;
        Vector3 shapeScale = Vector3.one;

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public ShapeModule shape => new ShapeModule(this);

        /// <summary>
        /// Play and Stop do nothing in this stub, and no particles are ever emitted, whereas Unity
        /// starts and stops emission.
        /// </summary>
        public void Play() { }
        public void Stop() { }
        public void Clear() { } // no live particles are kept

        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
        }

        public struct MinMaxCurve
        {
            public float constant;
        }

        // The modules write through to their system, as in the engine.
        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public MinMaxGradient startColor { get => system.startColor; set => system.startColor = value; }
            public MinMaxCurve startRotation { get => system.startRotation; set => system.startRotation = value; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public float rateOverTimeMultiplier { get => system.rateOverTimeMultiplier; set => system.rateOverTimeMultiplier = value; }
            public float rateOverDistanceMultiplier { get => system.rateOverDistanceMultiplier; set => system.rateOverDistanceMultiplier = value; }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem system;
            internal ShapeModule(ParticleSystem system) { this.system = system; }
            public Vector3 scale { get => system.shapeScale; set => system.shapeScale = value; }
        }
    }
}
