// Stand-in for the Unity engine (UnityEngine.AnimationCurve, Keyframe, Gradient): not the engine, just enough for the game's scripts to run.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];

        public AnimationCurve() { }
        /// <summary>
        /// Keys are kept in the order given, and Evaluate assumes they ascend in time, whereas
        /// Unity sorts keys by time when they are set.
        /// </summary>
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

        public int length => keys.Length;

        public static AnimationCurve Constant(float timeStart, float timeEnd, float value) =>
            new AnimationCurve(new Keyframe(timeStart, value), new Keyframe(timeEnd, value));

        // Hermite between the two keys around time, clamped at the ends; no keys evaluate to 0.
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1], b = keys[i];
                if (time > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0f) return b.value;
                float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
                return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent
                       + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
            }
            return keys[keys.Length - 1].value;
        }
    }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha, time;
    }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys = new GradientColorKey[0];
        public GradientAlphaKey[] alphaKeys = new GradientAlphaKey[0];

        // Linear between keys, clamped at the ends; an empty gradient is white.
        public Color Evaluate(float time)
        {
            var c = Color.white;
            var n = colorKeys.Length;
            if (n > 0)
            {
                int i = 0;
                while (i < n && colorKeys[i].time < time) i++;
                c = i == 0 ? colorKeys[0].color : i == n ? colorKeys[n - 1].color
                    : Color.Lerp(colorKeys[i - 1].color, colorKeys[i].color,
                        Mathf.InverseLerp(colorKeys[i - 1].time, colorKeys[i].time, time));
            }
            n = alphaKeys.Length;
            if (n > 0)
            {
                int i = 0;
                while (i < n && alphaKeys[i].time < time) i++;
                c.a = i == 0 ? alphaKeys[0].alpha : i == n ? alphaKeys[n - 1].alpha
                    : Mathf.Lerp(alphaKeys[i - 1].alpha, alphaKeys[i].alpha,
                        Mathf.InverseLerp(alphaKeys[i - 1].time, alphaKeys[i].time, time));
            }
            return c;
        }
    }
}
