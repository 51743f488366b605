/*
 * Offers the currency bonus at the end of a game that lasted at least the configured time, once the
 * configured number of games has been played since the last bonus. Double mode doubles the amount.
 * Collecting it dispatches CollectCurrencyBonusSignal with the amount.
 */
using CalsaLio.Config;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.Currency
{
    [UsedImplicitly]
    public class CurrencyBonusModel : ICurrencyBonusModel
    {
        private const string LAST_BONUS_GAME_PREF = "CalsaLio.CurrencyBonus.LastBonusGame";

        [Inject]
        private IConfigService configService;

        [Inject]
        private IGameplayStatistics gameplayStatistics;

        [Inject]
        private ILifetimeStatistics lifetimeStatistics;

        [Inject]
        private OnCurrencyBonusStatusSignal onCurrencyBonusStatusSignal;

        [Inject]
        private CollectCurrencyBonusSignal collectCurrencyBonusSignal;

        private CurrencyBonusConfig config;

        public bool IsAvailable { get; private set; }
        public bool IsDoubleMode => config.IsDoubleModeEnabled;
        public int Amount => IsDoubleMode ? config.amount * 2 : config.amount;

        public void Init() => config = configService.GetConfig<CurrencyBonusConfig>();

        public void RefreshStatus()
        {
            int gamesSinceBonus = lifetimeStatistics.GamesPlayed - PlayerPrefs.GetInt(LAST_BONUS_GAME_PREF);

            IsAvailable = config.isEnabled
                && gameplayStatistics.LastGameDuration >= config.minGameplayDuration
                && gamesSinceBonus >= config.gameplaysBetweenBonus;

            Debug.LogFormat("[CurrencyBonus] Available: {0}", IsAvailable);
            onCurrencyBonusStatusSignal.Dispatch(IsAvailable);
        }

        public void Collect()
        {
            if (!IsAvailable)
                return;

            IsAvailable = false;
            PlayerPrefs.SetInt(LAST_BONUS_GAME_PREF, lifetimeStatistics.GamesPlayed);
            onCurrencyBonusStatusSignal.Dispatch(false);
            collectCurrencyBonusSignal.Dispatch(Amount);
        }
    }
}
