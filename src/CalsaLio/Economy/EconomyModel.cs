/*
 * Keeps the soft currency, the unlocked items and the active item of each category in PlayerPrefs, and
 * announces each change by its signal. An item that was never activated reads as an empty ID.
 */
using CalsaLio.API;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Economy
{
    [UsedImplicitly]
    public class EconomyModel : IEconomyModel
    {
        private const string SOFT_CURRENCY_PREF = "CalsaLio.Economy.SoftCurrency";
        private const string UNLOCKED_PREF = "CalsaLio.Economy.Unlocked.";
        private const string ACTIVE_PREF = "CalsaLio.Economy.Active.";

        [Inject]
        private OnSoftCurrencySignal onSoftCurrencySignal;

        [Inject]
        private OnCustomizationUnlockedSignal onCustomizationUnlockedSignal;

        [Inject]
        private OnCustomizationActivatedSignal onCustomizationActivatedSignal;

        public int SoftCurrency
        {
            get => PlayerPrefs.GetInt(SOFT_CURRENCY_PREF);
            set
            {
                PlayerPrefs.SetInt(SOFT_CURRENCY_PREF, value);
                Debug.LogFormat("[Economy] Soft currency: {0}", value);
                onSoftCurrencySignal.Dispatch(value);
            }
        }

        /// <summary>
        /// Announces the saved balance, so that what mirrors it starts from it.
        /// </summary>
        public void Init() => onSoftCurrencySignal.Dispatch(SoftCurrency);

        public string GetActiveCustomizationItemID(string category) => PlayerPrefs.GetString(ACTIVE_PREF + category);

        public bool IsUnlocked(CustomizationID id) => HPlayerPrefs.GetBool(UNLOCKED_PREF + id);

        public void Unlock(CustomizationID id)
        {
            HPlayerPrefs.SetBool(UNLOCKED_PREF + id, true);
            Debug.LogFormat("[Economy] Unlocked {0}", id);
            onCustomizationUnlockedSignal.Dispatch(id);
        }

        public void Activate(CustomizationID id)
        {
            PlayerPrefs.SetString(ACTIVE_PREF + id.categoryID, id.itemID);
            Debug.LogFormat("[Economy] Activated {0}", id);
            onCustomizationActivatedSignal.Dispatch(id);
        }
    }
}
