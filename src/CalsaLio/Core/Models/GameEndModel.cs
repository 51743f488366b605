/*
 * Decides whether a lost game ends at once or offers a continue. TryEndGame records the reason and
 * the death, then dispatches GameLostSignal. Its commands update LastGameDuration before
 * ShouldShowContinue reads it. GameEndSignal follows only when no continue is offered.
 */
using CalsaLio.Config;

using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;

using CalsaLio.Ads.Implementation.Commands;
using CalsaLio.Ads.ContextBinding;
using CalsaLio.Ads.API.Models;

using CalsaLio.Score;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;
using CalsaLio.Ads.API.Data;

namespace CalsaLio.Core.Models
{
    [UsedImplicitly]
    public class GameEndModel : IGameEndModel
	{
		[Inject] private IContinueTimerModel continueTimer;

        [Inject] private IFullscreenAdsModel fullscreenAdsModel;
        [Inject] private IConfigService configService;
		[Inject] private IGameplayStatistics gameplayStatistics;

		[Inject] private GameLostSignal gameLostSignal;
		[Inject] private GameEndSignal gameEndSignal;

		public string DeathReason { get; set; }
		public int    DeathsDuringGameplayCount { get; set; }

		public void TryEndGame(string reason = null)
		{
			DeathReason = reason;
			// Counts deaths within a single play session; a restart resets the count to zero.
			DeathsDuringGameplayCount++;
			
			gameLostSignal.Dispatch();

			if (!TryShowContinueButton())
				gameEndSignal.Dispatch();
		}

        /// <summary>
        /// Each check short-circuits, so the continue timer starts only when the config allows it
        /// and a Continue ad is ready. If TryStartTimer fails, the game ends.
        /// </summary>
        private bool TryShowContinueButton() => ShouldShowContinue()
            && fullscreenAdsModel.IsAdReady(AdPlacement.Continue)
            && continueTimer.TryStartTimer();

		private bool ShouldShowContinue()
		{
			ContinueAdConfig config = configService.GetConfig<ContinueAdConfig>();

			// Example: with ButtonMinGameplayTime 30 and a last game of 25, timePassed is false,
			// so the game ends without a continue.
			bool timePassed = gameplayStatistics.LastGameDuration >= config.ButtonMinGameplayTime;

			return config.IsAdEnabled && timePassed;
		}
	}
}
