/*
 * Registers the game lifecycle signals as cross-context singletons and chains commands onto them.
 * Start resets statistics. Losing updates the duration and death counts, then may show an ad.
 * Ending saves the best score, games played and the currency bonus status. Restart reloads the
 * gameplay and resets the score, the continue timer and the death count.
 */
using CalsaLio.Core.Models;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue.Commands;
using CalsaLio.Ads.Implementation.Commands;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Loader;
using CalsaLio.Score;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;

namespace CalsaLio.Core.Commands
{
	public class BindGameSignalsCommand : HBindCommand
    {
		public override void Execute()
		{
			// Registering these as cross-context singletons means every context dispatches and
			// listens on the same signal instances.
			injectionBinder.Bind<GameStartSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GamePauseSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameResumeSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameLostSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameEndSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameRestartSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameContinueSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<NewLevelSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<EndLevelSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<CurrentLevelChangeSignal>().ToSingleton().CrossContext();

			// Not marked CrossContext, so this model only resolves within the binding context.
			injectionBinder.Bind<IGameEndModel>().To<GameEndModel>().ToSingleton();
			
			// Start

			commandBinder.Bind<GameStartSignal>().To<ResetGameplayStatisticsCommand>();
			// IncrementDeathsAndLevelsCommand also runs on GameLostSignal, so both ending a level
			// and losing update those counters.
			commandBinder.Bind<EndLevelSignal>().To<IncrementDeathsAndLevelsCommand>();
			// The int payload of CurrentLevelChangeSignal is injected into
			// UpdateCurrentLevelCommand.
			commandBinder.Bind<CurrentLevelChangeSignal>().To<UpdateCurrentLevelCommand>();

			// Lost

			commandBinder.Bind<GameLostSignal>()
				.To<UpdateLastGameDurationCommand>()
				.To<IncrementDeathsAndLevelsCommand>()
				.To<TryShowDeathAdCommand>();

			// End

			commandBinder.Bind<GameEndSignal>()
				.To<UpdateBestScoreCommand>()
				.To<UpdateGamesPlayedCommand>()
				.To<RefreshCurrencyBonusStatusCommand>();

			// Restart

			commandBinder.Bind<GameRestartSignal>()
				.To<LoadGameplayCommand>()
				.To<ResetCurrentScoreCommand>()
				.To<ResetContinueTimerCommand>()
				.To<ResetDeathsDuringGameplayCountCommand>()
				.To<TryShowRestartAdCommand>();
		}
	}
}
