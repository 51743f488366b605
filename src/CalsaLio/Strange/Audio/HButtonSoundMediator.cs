/*
 * Plays the button click sound each time its button is clicked.
 */
using CalsaLio.Audio.API;

namespace CalsaLio.Strange.Audio
{
    public class HButtonSoundMediator : HButtonMediator<HButton>
    {
        [Inject] private IAudioPlayerModel audioPlayer;

        protected override void OnClick() => audioPlayer.PlaySfx(SfxType.ButtonClick);
    }
}
