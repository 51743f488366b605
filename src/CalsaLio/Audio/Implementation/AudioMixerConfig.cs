/*
 * Asset that holds four mixer snapshots, one for each combination of sound effects and music being
 * on or off, plus the two output groups. Refresh picks the snapshot that matches the two flags and
 * blends to it over transitionDuration seconds.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace CalsaLio.Audio.Implementation
{
    [CreateAssetMenu(fileName = "AudioMixerConfig", menuName = "CalsaLio/Audio/AudioMixerConfig", order = 1)]
    public class AudioMixerConfig : ScriptableObject
    {
        [SerializeField] private AudioMixerSnapshot both;
        [SerializeField] private AudioMixerSnapshot sfx;
        [SerializeField] private AudioMixerSnapshot music;
        [SerializeField] private AudioMixerSnapshot none;
        [SerializeField] private AudioMixerGroup sfxMixer;
        [SerializeField] private AudioMixerGroup musicMixer;
        [SerializeField] private float transitionDuration = 0.1f;
        
        public AudioMixerGroup SfxMixer => sfxMixer;
        
        public AudioMixerGroup MusicMixer => musicMixer;

        /// <summary>
        /// Checks cases from most to least enabled: both on, effects only, music only, and
        /// otherwise none.
        /// </summary>
        public void Refresh(bool sfxEnabled, bool musicEnabled)
        {
            if (sfxEnabled && musicEnabled)
            {
                both.TransitionTo(transitionDuration);
                return;
            }

            if (sfxEnabled)
            {
                sfx.TransitionTo(transitionDuration);
                return;
            }

            if (musicEnabled)
            {
                music.TransitionTo(transitionDuration);
                return;
            }
            
            none.TransitionTo(transitionDuration);
        }
    }
}
