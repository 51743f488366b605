/*
 * Root context of the app. It binds the profile, save and avatar services, the data-clearing
 * sequence and the top bar signal. It then orders startup into three sequenced phases: per-feature
 * bind commands, init commands that load configs and start the subsystems, and launch commands
 * that count the session and load the UI and gameplay.
 */
using CalsaLio.Audio.Commands;
using CalsaLio.Back;
using CalsaLio.Core.Commands;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue.Commands;
using CalsaLio.Config;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.Ads.ContextBinding;
using CalsaLio.Economy;
using CalsaLio.Leaderboards.ContextBinding;
using CalsaLio.Loader;
using CalsaLio.Profile;
using CalsaLio.Score;
using CalsaLio.Settings.ClearData;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using CalsaLio.Windows.Commands;
using strange.extensions.injector.api;
using UnityEngine;
using CalsaLio.Economy.Bonuses.Commands;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Economy.Bonuses.RetentionBonus.Commands;
using CalsaLio.API.Commands;
using CalsaLio.Profile.Avatars;
using CalsaLio.Save;

namespace CalsaLio.Core
{
	public class CoreContext : HContext
	{
		public CoreContext(MonoBehaviour view) : base(view)
		{}

		/// <summary>
		/// Each phase uses InSequence, so a command starts only after the previous one finishes.
		/// InitConfigCommand runs before the economy, bonus and ads init steps, so config lookups
		/// made during those steps find a built map.
		/// </summary>
		protected override void mapBindings()
		{
			Debug.Log("[CoreContext] mapBindings()");

			// Bindings

			injectionBinder.Bind<IProfileModel>().To<ProfileModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<ICustomSaveModel>().To<CustomSaveModel>().ToSingleton().CrossContext();
			// Binds whatever AvatarsFactory exists in the scene when bindings are mapped. If none
			// exists, the bound value is null.
			injectionBinder.Bind<AvatarsFactory>().ToValue(Object.FindObjectOfType<AvatarsFactory>()).CrossContext();
			
			

			// Clear

			injectionBinder.Bind<ClearDataSignal>().ToSingleton().CrossContext();

			// Clearing runs in a fixed order: coroutines, then prefs, then models.
			commandBinder.Bind<ClearDataSignal>()
				.To<ClearCoroutinesCommand>()
				.To<ClearPrefsCommand>()
				.To<ClearModelsCommand>()
				.InSequence();

			// Show/Hide Top Bar

			injectionBinder.Bind<ToggleTopBarVisibilitySignal>().ToSingleton().CrossContext();

			// Pre-context bindings

			commandBinder.Bind<HMapContextBindingsSignal>()
				.To<BindAudioCommand>()
				.To<BindStatisticsCommand>()
				.To<BindConfigCommand>()
				.To<BindCoreLeaderboardsCommand>()
				.To<BindScoreCommand>()
				.To<BindContinueCommand>()
				.To<BindAdsCommand>()
				.To<BindGameSignalsCommand>()
				.To<BindCoreEconomyCommand>()
				.To<BindCurrencyViewsCommand>()
				.InSequence();

			// Post-context bindings

			commandBinder.Bind<HPostContextBindingsSignal>()
				.To<SetSleepTimeoutCommand>()
				.To<StartWindowContextCommand>()
				.To<InitConfigCommand>()
				.To<InitContinueTimerCommand>()
				.To<InitEconomyCommand>()
				.To<InitCurrencyBonusCommand>()
				.To<InitRetentionBonusCommand>()
				.To<InitProfileCommand>()
				.To<InitAudioCommand>()
				.To<InitAdsCommand>()
				.To<InitHApiCommand>()
				.InSequence();

			// Launch

			commandBinder.Bind<HLaunchContextSignal>()
				.To<UpdateSessionsCountCommand>()
				.To<LoadGameplayUICommand>()
				.To<LoadGameplayCommand>()
				.To<ResetCurrentScoreCommand>()
				.To<ResetContinueTimerCommand>()
				.InSequence();
		}
	}
}
