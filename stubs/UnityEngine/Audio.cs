// Stand-in for the Unity engine (audio): not the engine; nothing is heard, a source only counts as playing until its clip's length has passed.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length; // seconds; 0 for blank placeholders
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop;
        public Audio.AudioMixerGroup outputAudioMixerGroup;

        bool playing;
        float clipEnd, oneShotEnd;

        static float Now => Time.unscaledTime;

        public bool isPlaying => playing && (loop || Now < clipEnd) || Now < oneShotEnd;

        public void Play() => PlayDelayed(0f);

        public void PlayDelayed(float delay)
        {
            playing = clip != null;
            clipEnd = playing ? Now + delay + clip.length : 0f;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null) oneShotEnd = Math.Max(oneShotEnd, Now + oneShot.length);
        }

        public void Stop()
        {
            playing = false;
            oneShotEnd = 0f;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }

    public class AudioMixerSnapshot : Object
    {
        public void TransitionTo(float timeToReach) => Debug.Log("[Audio] snapshot " + name);
    }
}
