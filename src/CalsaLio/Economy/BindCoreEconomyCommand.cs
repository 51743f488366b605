/*
 * Registers the economy signals and models as cross-context singletons and wires the reward flows.
 * Collecting a retention bonus increments its claim count and opens the bonus window. Collecting a
 * currency bonus credits soft currency and then shows its window. Unlocking a customization
 * refreshes the retention bonuses. Every soft-currency change updates the gameplay statistics.
 */
using CalsaLio.Economy.Bonuses;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.Commands;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Bonuses.RetentionBonus.Commands;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Economy
{
    public class BindCoreEconomyCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnSoftCurrencySignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<OnCustomizationActivatedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnCustomizationUnlockedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnCustomizationUnlockFailedSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<OnCurrencyBonusStatusSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<RetentionBonusTimerUpdateSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<RetentionBonusChangedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<RetentionBonusCollectedSignal>().ToSingleton().CrossContext();

            // These models are singletons, so every context shares one balance and one set of
            // bonus states.
            injectionBinder.Bind<IEconomyModel>().To<EconomyModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IRetentionBonusModel>().To<RetentionBonusModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ICurrencyBonusModel>().To<CurrencyBonusModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IBonusesModel>().To<BonusesModel>().ToSingleton().CrossContext();

            // The claim count is incremented before the window opens.
            commandBinder.Bind<RetentionBonusCollectedSignal>()
                .To<IncrementRetentionBonusClaimedCommand>()
                .To<OpenBonusWindowCommand>();

            // Both commands inject an int, so the amount credited and the amount shown in the
            // window come from the same dispatch.
            commandBinder.Bind<CollectCurrencyBonusSignal>()
                .To<CollectCurrencyBonusCommand>()
                .To<ShowCurrencyBonusWindowCommand>();

            // Unlocking an item can change what the retention bonus offers, so the bonuses are
            // refreshed on each unlock.
            commandBinder.Bind<OnCustomizationUnlockedSignal>().To<RefreshBonusesCommand>();

			// Any soft currency change is mirrored into the gameplay statistics.
			commandBinder.Bind<OnSoftCurrencySignal>().To<UpdateGameplayStatisticsCurrencyCommand>();
        }
    }
}
