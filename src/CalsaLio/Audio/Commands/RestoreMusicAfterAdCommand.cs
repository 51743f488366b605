/*
 * Applies the music setting recorded by the mute command, if one was recorded.
 */
namespace CalsaLio.Audio.Commands
{
    public class RestoreMusicAfterAdCommand : HAdSoundCommand
    {
        public override void Execute()
        {
            RestoreMusic();
        }
    }
}
