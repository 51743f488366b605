/*
 * Config asset for the currency bonus: an enable switch, the amount, double mode, and gameplay
 * thresholds for when the bonus applies.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.Currency
{
    [CreateAssetMenu(fileName = "CurrencyBonusConfig", menuName = "CalsaLio/Economy/CurrencyBonusConfig")]
    public class CurrencyBonusConfig : AbstractConfig
    {
        [Header("Bonus settings")]
        public bool isEnabled;
        public int amount;
        [SerializeField] private bool isDoubleModeEnabled;

        /// <summary>
        /// Double mode needs both flags. For example, isEnabled false with isDoubleModeEnabled true
        /// yields false.
        /// </summary>
        public bool IsDoubleModeEnabled => isEnabled && isDoubleModeEnabled;

        [Header("Gameplay settings")]
        public int minGameplayDuration;
        public int gameplaysBetweenBonus;
    }
}
