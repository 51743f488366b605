/*
 * The retention bonus can be collected once its wait is over, which it is at first; each collection
 * starts the configured wait again, and the claim count picks the next reward. The end of the wait and
 * the claim count are saved. While the app runs, the time left is announced every second.
 */
using System;
using System.Collections;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    [UsedImplicitly]
    public class RetentionBonusModel : IRetentionBonusModel
    {
        private const string CLAIMED_PREF = "CalsaLio.RetentionBonus.Claimed";
        private const string WAIT_END_PREF = "CalsaLio.RetentionBonus.WaitEnd";

        [Inject]
        private IConfigService configService;

        [Inject]
        private IEconomyModel economy;

        [Inject]
        private RetentionBonusTimerUpdateSignal timerUpdateSignal;

        [Inject]
        private RetentionBonusChangedSignal changedSignal;

        [Inject]
        private RetentionBonusCollectedSignal collectedSignal;

        private RetentionBonusConfig config;
        private Coroutine timer;

        public IBonusData Current => Bonus;

        public int ClaimedCount
        {
            get => PlayerPrefs.GetInt(CLAIMED_PREF);
            set => PlayerPrefs.SetInt(CLAIMED_PREF, value);
        }

        private RetentionBonusData Bonus => config.bonuses[ClaimedCount % config.bonuses.Count];

        private TimeSpan TimeLeft
        {
            get
            {
                long.TryParse(PlayerPrefs.GetString(WAIT_END_PREF), out long waitEndTicks);
                TimeSpan timeLeft = TimeSpan.FromTicks(waitEndTicks - DateTime.UtcNow.Ticks);

                return timeLeft > TimeSpan.Zero ? timeLeft : TimeSpan.Zero;
            }
        }

        public void Init()
        {
            config = configService.GetConfig<RetentionBonusConfig>();
            timer = CoroutineManager.StartCoroutine(UpdateTimer());
            Refresh(true);
        }

        public void StopTimer() => CoroutineManager.StopCoroutine(timer);

        /// <summary>
        /// Announces the time left, and that the reward on offer may have changed when bonusChanged is true.
        /// </summary>
        public void Refresh(bool bonusChanged)
        {
            timerUpdateSignal.Dispatch(TimeLeft);

            if (bonusChanged)
                changedSignal.Dispatch();
        }

        public bool IsItemInBonus(CustomizationID id) => Bonus.item.Equals(id);

        /// <summary>
        /// The collected signal opens the bonus window before the reward is given, so that the window
        /// shows the reward that the player gets.
        /// </summary>
        public void Collect()
        {
            if (TimeLeft > TimeSpan.Zero)
                return;

            RetentionBonusData bonus = Bonus;
            PlayerPrefs.SetString(WAIT_END_PREF, DateTime.UtcNow.AddHours(config.waitHours).Ticks.ToString());
            Debug.Log("[RetentionBonus] Collected");

            collectedSignal.Dispatch(bonus);
            bonus.Give(economy);
            Refresh(true);
        }

        private IEnumerator UpdateTimer()
        {
            while (true)
            {
                yield return new WaitForSecondsRealtime(1f);
                Refresh(false);
            }
        }
    }
}
