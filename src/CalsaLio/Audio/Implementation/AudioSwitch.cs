/*
 * Keeps the sound-effect and music flags in memory, reading them from player prefs in the
 * constructor with true as the default. Setters change the cached flag and write it back only when
 * asked to save, so a temporary change lasts only for the current session.
 */
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Audio.Implementation
{
    internal class AudioSwitch
    {
        private const string SFX_PLAYER_PREF = "CalsaLio.Audio.Sfx";
        private const string MUSIC_PLAYER_PREF = "CalsaLio.Audio.Music";
        
        private bool sfxEnabled;
        private bool musicEnabled;

        public AudioSwitch()
        {
            sfxEnabled = GetSfxEnabledSave();
            musicEnabled = GetMusicEnabledSave();
        }
        
        public bool GetSfxEnabled() => sfxEnabled;

        public void SetSfxEnabled(bool value, bool save)
        {
            sfxEnabled = value;
                    
            if (save)
            {
                SetSfxEnabledSave(value);
            }
        }
        
        public bool GetMusicEnabled() => musicEnabled;

        public void SetMusicEnabled(bool value, bool save)
        {
            musicEnabled = value;
                    
            if (save)
            {
                SetMusicEnabledSave(value);
            }
        }

        private bool GetSfxEnabledSave()
        {
            return HPlayerPrefs.GetBool(SFX_PLAYER_PREF, true);
        }

        private void SetSfxEnabledSave(bool value)
        {
            HPlayerPrefs.SetBool(SFX_PLAYER_PREF, value);
        }
        
        private bool GetMusicEnabledSave()
        {
            return HPlayerPrefs.GetBool(MUSIC_PLAYER_PREF, true);
        }

        private void SetMusicEnabledSave(bool value)
        {
            HPlayerPrefs.SetBool(MUSIC_PLAYER_PREF, value);
        }
    }
}
