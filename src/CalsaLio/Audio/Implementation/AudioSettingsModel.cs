/*
 * Holds the sound-effect and music switches and keeps the audio mixer in step with them. Init has
 * to run first because it loads the mixer config and builds the switch that reads the saved
 * values. Every setter updates the switch and then refreshes the mixer snapshot.
 */
using CalsaLio.Audio.API;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Audio.Implementation
{
    [UsedImplicitly]
    public class AudioSettingsModel : IAudioSettingsModel
    {
        private AudioMixerConfig audioMixerConfig;
        private AudioSwitch audioSwitch;
        
        public void Init()
        {
            audioMixerConfig = Resources.Load<AudioMixerConfig>(nameof(AudioMixerConfig));
            audioSwitch = new AudioSwitch();
            RefreshMixer();
        }

        private void RefreshMixer()
        {
            audioMixerConfig.Refresh(audioSwitch.GetSfxEnabled(), audioSwitch.GetMusicEnabled());
        }

        void IAudioSettingsModel.SwitchSfx(bool mode, bool save) => SetSfxEnabled(mode, save);

        void IAudioSettingsModel.SwitchMusic(bool mode, bool save) => SetMusicEnabled(mode, save);

        bool IAudioSettingsModel.SfxEnabled => GetSfxEnabled();

        bool IAudioSettingsModel.MusicEnabled => GetMusicEnabled();

        private bool GetSfxEnabled() => audioSwitch.GetSfxEnabled();

        /// <summary>
        /// The save flag decides whether the new value is also persisted. The mixer is refreshed
        /// either way.
        /// </summary>
        private void SetSfxEnabled(bool value, bool save)
        {
            audioSwitch.SetSfxEnabled(value, save);
            RefreshMixer();
        }

        private bool GetMusicEnabled() => audioSwitch.GetMusicEnabled();

        private void SetMusicEnabled(bool value, bool save)
        {
            audioSwitch.SetMusicEnabled(value, save);
            RefreshMixer();
        }
    }
}
