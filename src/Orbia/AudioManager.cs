/*
 * Plays game sounds and background music through HApi.Gameplay. Awake publishes the instance as
 * Ref and indexes the serialized sound settings by Sound. PlaySound picks a clip index; the
 * indexed overload then plays that clip with a volume and pitch drawn from the setting's ranges
 * and records the index for the next pick. Start starts music only if the static music source does
 * not exist yet, then fades its volume in.
 */
using System.Collections;
using CalsaLio.API;
using CalsaLio.Utils.MinMaxRange;
using UnityEngine;

namespace Orbia
{
    public class AudioManager : MonoBehaviour
    {

        [System.Serializable]
        public class SoundSetting
        {
            /// <summary>
            /// Unity does not serialize properties, so this starts at 0 each run.
            /// </summary>
            public int LastIndex { get; set; }

            public AudioClip[] Clips;
            public Sound Sound;
            public bool IsRandom = true;

            public MinMaxFloat PitchRange = new MinMaxFloat(1, 1);
            public MinMaxFloat VolumeRange = new MinMaxFloat(1, 1);
        }

        public enum Sound
        {
            None,
            Jump,
            Death,
            Rebirth,
            Planet,
            Checkpoint,
            Close,
            Combo,
            ComboLoop,
            AverageScore,
            HighScore,
            ShieldOn,
            ShieldOff
        }

        #region Fields

        [SerializeField] AudioClip _music;
        [SerializeField] float _musicFadeIn = 1;
        [SerializeField, Range(0,1)] float _musicVolume = 1;
        [SerializeField] SoundSetting[] _sounds;

        static AudioSource musicAudioSource;

        readonly MinMaxInt indexRandomizer = new MinMaxInt(0, 1);
        readonly System.Collections.Generic.Dictionary<Sound, SoundSetting> library =
            new System.Collections.Generic.Dictionary<Sound, SoundSetting>();

        #endregion

        #region Accessors
        public static AudioManager Ref { get; private set; }
        /// <summary>
        /// Unity's bool conversion: true while the source exists and has not been destroyed, so
        /// later managers skip starting music again.
        /// </summary>
        static bool IsMusicPlaying => musicAudioSource;
 
        #endregion

        #region Public
        public AudioSource PlaySound(Sound sound)
        {
            // Read outside the try, so a Sound with no setting throws to the caller instead of
            // being logged.
            SoundSetting soundSetting = library[sound];
            int index = 0;
            if (soundSetting.Clips.Length > 1)
            {
                if (soundSetting.IsRandom)
                {
                    indexRandomizer.max = soundSetting.Clips.Length - 1;
                    index = soundSetting.LastIndex;
                    // Redraws until the index differs from the last one, so a clip does not repeat
                    // back to back; with three clips and last index 1, only 0 or 2 ends the loop.
                    while (soundSetting.LastIndex == index)
                    {
                        index = indexRandomizer.GetRandomValue();
                    }
                }
                else
                {
                    // Cycles in order: with three clips and last index 2 this gives 0.
                    index = (soundSetting.LastIndex + 1) % soundSetting.Clips.Length;
                }
            }
            return PlaySound(sound, index);
        }

        public AudioSource PlaySound(Sound sound, int index)
        {
            try
            {
                var soundSetting = GetSoundSetting(sound);
                // The modulo keeps an out-of-range index inside the array; an empty Clips array
                // throws here, ends in the catch and returns null.
                var audioSource = HApi.Gameplay.PlaySfx(soundSetting.Clips[index % soundSetting.Clips.Length]);
                audioSource.volume = soundSetting.VolumeRange.GetRandomValue();
                audioSource.pitch = soundSetting.PitchRange.GetRandomValue();
                soundSetting.LastIndex = index;
                return audioSource;
            } catch(System.Exception e)
            {
                Debug.LogError(e);
                return null;
            }
        }

        public AudioSource GetEmptyAudioSource()
        {
            try
            {
                return HApi.Gameplay.PlaySfx(null);
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
                return null;
            }
        }

        public SoundSetting GetSoundSetting(Sound sound)
        {
            return library[sound];
        }

        #endregion
        #region Unity methods

        void Awake()
        {
            Ref = this;

            foreach (SoundSetting soundSetting in _sounds)
            {
                // Dictionary.Add throws on a repeated key, so each Sound may appear only once in
                // _sounds.
                library.Add(soundSetting.Sound, soundSetting);
            }
        }

        void Start()
        {
            if (IsMusicPlaying) return;
            try
            {
                musicAudioSource = HApi.Gameplay.PlayMusic(_music);
                StartCoroutine(FadeInVolume(musicAudioSource, _musicFadeIn, _musicVolume));
            }
            catch(System.Exception e)
            {
                Debug.LogError(e);
            }
        }

        IEnumerator FadeInVolume(AudioSource audioSource, float duration, float maxVolume)
        {
            float elapsed = 0;

            while (elapsed < duration)
            {
                elapsed += Time.deltaTime;
                // Uses scaled frame time: with duration 1 and max volume 0.8, volume is 0.4 after
                // half a second, and Lerp clamps the last step to 0.8. A duration of zero or less
                // skips the loop.
                audioSource.volume = Mathf.Lerp(0, maxVolume, elapsed / duration);
                yield return null;
            }
        }
        #endregion
    }
}
