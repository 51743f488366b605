/*
 * Creates GameObjects carrying AudioSources, each wired to the music or effects mixer group. All
 * of them are parented under a shared Audio object that is created on first use.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CalsaLio.Audio.Implementation
{
	public static class AudioSourceFactory
	{
		private static Transform audioParent;

		/// <summary>
		/// Creates the parent lazily and moves it into the scene named Core, so that scene must be
		/// loaded on first use. A destroyed parent is recreated.
		/// </summary>
		private static Transform AudioParent
		{
			get
			{
				if (audioParent == null)
				{
					GameObject audioObject = new GameObject("Audio");
					SceneManager.MoveGameObjectToScene(audioObject, SceneManager.GetSceneByName("Core"));
					audioParent = audioObject.transform;
				}

				return audioParent;
			}
		}
		
		private static AudioMixerConfig mixerConfig;

		/// <summary>
		/// The mixer config is loaded from Resources once and cached for later calls.
		/// </summary>
		private static AudioMixerConfig MixerConfig
		{
			get
			{
				if (mixerConfig != null)
				{
					return mixerConfig;
				}

				return mixerConfig = Resources.Load<AudioMixerConfig>(nameof(AudioMixerConfig));
			}
		}
		
		public static AudioSource CreateMusicAudioSource()
		{
			return CreateAudioSourceObject("Music", MixerConfig.MusicMixer);
		}
		
		public static AudioSource CreateSfxAudioSource()
		{
			return CreateAudioSourceObject("SFX", MixerConfig.SfxMixer);
		}

		private static AudioSource CreateAudioSourceObject(string name, UnityEngine.Audio.AudioMixerGroup mixerGroup)
		{
			GameObject audioObject = new GameObject(name);
			audioObject.transform.SetParent(AudioParent);
			AudioSource audioSource = audioObject.AddComponent<AudioSource>();
			audioSource.outputAudioMixerGroup = mixerGroup;
			return audioSource;
		}
	}
}
