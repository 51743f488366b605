/*
 * Calls Init on the audio settings model, which loads the mixer config, reads the saved switches
 * and applies them. The model's other members depend on this having run first.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    public class InitAudioCommand : HCommand
    {
        [Inject]
        private IAudioSettingsModel audioSettingsModel;
        
        public override void Execute()
        {
            audioSettingsModel.Init();
        }
    }
}
