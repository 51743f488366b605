/*
 * Contract for playing sound effects by clip or type and music by clip, each returning the
 * AudioSource used.
 */
using UnityEngine;

namespace CalsaLio.Audio.API
{
	public interface IAudioPlayerModel
	{
		AudioSource PlaySfx(AudioClip clip);
		AudioSource PlaySfx(SfxType sfxType);
		AudioSource PlayMusic(AudioClip clip);
	}
}
