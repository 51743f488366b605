/*
 * Contract for sound-effect and music switches, each change optionally saved.
 */
namespace CalsaLio.Audio.API
{
	public interface IAudioSettingsModel
	{
		bool SfxEnabled { get; }
		bool MusicEnabled { get; }

		void Init();
		void SwitchSfx(bool mode, bool save = true);
		void SwitchMusic(bool mode, bool save = true);
	}
}
