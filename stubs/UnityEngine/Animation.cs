// Stand-in for the Unity engine (Animator, legacy Animation): not the engine; Animation holds play state, Animator keeps no parameters, nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Loop = 2 }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float normalizedTime;
        public WrapMode wrapMode;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        bool playing;

        public AnimationState this[string clipName] =>
            states.TryGetValue(clipName, out var s) ? s : states[clipName] = new AnimationState();

        // A clip that does not loop ends once its state's normalized time reaches 1.
        public bool isPlaying => playing && clip != null && (this[clip.name].wrapMode == WrapMode.Loop || this[clip.name].normalizedTime < 1f);

        public bool Play()
        {
            if (clip == null) return false;
            this[clip.name].normalizedTime = 0f;
            return playing = true;
        }

        public void Stop()
        {
            playing = false;
            if (clip != null) this[clip.name].normalizedTime = 0f;
        }
    }

    public class Animator : Behaviour
    {
        public static int StringToHash(string name)
        {
            unchecked
            {
                var hash = (int)2166136261;
                foreach (var c in name) hash = (hash ^ c) * 16777619;
                return hash;
            }
        }

        public void SetTrigger(int id) { }
        public void SetBool(int id, bool value) { }
        public void SetInteger(int id, int value) { }
    }
}
