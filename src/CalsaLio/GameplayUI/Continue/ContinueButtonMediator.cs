/*
 * Shows the continue button while the countdown runs. A click stops the countdown and shows the
 * Continue ad: watched to the end, the game continues; otherwise it ends.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
    public class ContinueButtonMediator : HButtonMediator<ContinueButton>
    {
        [Inject] private IContinueTimerModel continueTimer;
        [Inject] private InterstitialsDisplayModel adsDisplay;
        [Inject] private GameContinueSignal gameContinueSignal;
        [Inject] private GameEndSignal gameEndSignal;

        public override void OnRegister()
        {
            base.OnRegister();
            continueTimer.OnTimerStateChanged += View.SetVisible;
        }

        public override void OnRemove()
        {
            continueTimer.OnTimerStateChanged -= View.SetVisible;
            base.OnRemove();
        }

        protected override void OnClick()
        {
            continueTimer.StopTimer();
            adsDisplay.TryShowAd(AdPlacement.Continue, OnAdComplete);
        }

        private void OnAdComplete(AdResult result)
        {
            if (result == AdResult.Finished)
                gameContinueSignal.Dispatch();
            else
                gameEndSignal.Dispatch();
        }
    }
}
