/*
 * Base class for the commands that mute music while an ad plays and restore it afterwards. The
 * field holding the previous setting is static, so a value saved by one command instance can be
 * read by another. Changes are made with save set to false, so the setting the player stored is
 * left as it was.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    public abstract class HAdSoundCommand : HCommand
    {
        [Inject]
        protected IAudioSettingsModel audioSettingsModel;
        
        private static bool? lastMusicSetting;

        protected void DisableMusic()
        {
            lastMusicSetting = audioSettingsModel.MusicEnabled;
            SwitchMusic(false);
        }

        /// <summary>
        /// Does nothing until music has been disabled at least once. The saved value is not
        /// cleared, so restoring twice reapplies the same setting.
        /// </summary>
        protected void RestoreMusic()
        {
            if (lastMusicSetting != null)
            {
                SwitchMusic(lastMusicSetting.Value);
            }
        }

        private void SwitchMusic(bool value)
        {
            audioSettingsModel.SwitchMusic(value, false);
        }
    }
}
