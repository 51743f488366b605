/*
 * Records the current music setting, then turns music off without saving the change.
 */
namespace CalsaLio.Audio.Commands
{
    public class MuteMusicOnAdCommand : HAdSoundCommand
    {
        public override void Execute()
        {
            DisableMusic();
        }
    }
}
