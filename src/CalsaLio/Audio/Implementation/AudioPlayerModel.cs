/*
 * Plays music on one lazily created looping source and sound effects on a growing pool of sources.
 * A pooled source is reused once it has stopped playing, and a new one is created when every
 * source is busy. Typed effects are looked up in an SfxClipsConfig asset loaded from Resources
 * under its type name.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Audio.API;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Audio.Implementation
{
    [UsedImplicitly]
    public class AudioPlayerModel : IAudioPlayerModel
    {
        private readonly List<AudioSource> sfxSources = new List<AudioSource>();
        
        private AudioSource musicSource;
        
        /// <summary>
        /// Unity's overloaded null check means a destroyed source is also recreated on the next
        /// access.
        /// </summary>
        private AudioSource MusicSource
        {
            get
            {
                if (musicSource == null)
                {
                    musicSource = AudioSourceFactory.CreateMusicAudioSource();
                }

                return musicSource;
            }
        }
        
        private AudioSource sfxSource;
        private float lastTapUpSoundTime;
        
        private readonly SfxClipsConfig sfxClipsConfig;

        public AudioPlayerModel()
        {
            sfxClipsConfig = Resources.Load<SfxClipsConfig>(nameof(SfxClipsConfig));
        }
        
        /// <summary>
        /// Sets clip, volume and delay on a pooled source, so each of these effects takes over that
        /// source.
        /// </summary>
        private AudioSource PlaySfx(SfxData sfxData)
        {
            AudioSource audioSource = GetSfxAudioSource();
            audioSource.volume = sfxData.volume;
            audioSource.clip = sfxData.clip;
            audioSource.PlayDelayed(sfxData.delay);
            return audioSource;
        }

        /// <summary>
        /// PlayOneShot leaves the source's clip unchanged, so several one-shots can layer on one
        /// source.
        /// </summary>
        AudioSource IAudioPlayerModel.PlaySfx(AudioClip clip)
        {
            AudioSource audioSource = GetSfxAudioSource();
            audioSource.PlayOneShot(clip);
            return audioSource;
        }

        AudioSource IAudioPlayerModel.PlaySfx(SfxType sfxType)
        {
	        SfxData sfxData = sfxClipsConfig.SfxDictionary[sfxType];
            return PlaySfx(sfxData);
        }

        AudioSource IAudioPlayerModel.PlayMusic(AudioClip clip)
        {
	        MusicSource.loop = true;
	        MusicSource.clip = clip;
	        MusicSource.Play();
	        return MusicSource;
        }

        /// <summary>
        /// Picks the first pooled source that is not playing, or creates and pools a new one.
        /// Volume and pitch are reset to 1 so settings left by an earlier use do not carry over.
        /// </summary>
        private AudioSource GetSfxAudioSource()
        {
	        AudioSource audioSource = null;

	        if (sfxSources.Count > 0)
	        {
		        audioSource = sfxSources.FirstOrDefault(x => !x.isPlaying);
	        }

	        if (audioSource == null)
	        {
		        audioSource = AudioSourceFactory.CreateSfxAudioSource();
                sfxSources.Add(audioSource);
	        }

	        audioSource.volume = audioSource.pitch = 1;
	        return audioSource;
        }
    }
}
