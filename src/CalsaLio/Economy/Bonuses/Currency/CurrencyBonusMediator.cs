/*
 * Shows the currency bonus button while the bonus is available, with its amount or as a double bonus,
 * and hides it otherwise. A click shows the Currency ad, whose end collects the bonus.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
    public class CurrencyBonusMediator : HButtonMediator<CurrencyBonusButton>
    {
        [Inject]
        private ICurrencyBonusModel currencyBonus;

        [Inject]
        private IFullscreenAdsModel fullscreenAdsModel;

        [Inject]
        private OnCurrencyBonusStatusSignal onCurrencyBonusStatusSignal;

        public override void OnRegister()
        {
            base.OnRegister();
            onCurrencyBonusStatusSignal.AddListener(ShowStatus);
            ShowStatus(currencyBonus.IsAvailable);
        }

        public override void OnRemove()
        {
            onCurrencyBonusStatusSignal.RemoveListener(ShowStatus);
            base.OnRemove();
        }

        protected override void OnClick() => fullscreenAdsModel.TryShowAd(AdPlacement.Currency);

        private void ShowStatus(bool isAvailable)
        {
            if (!isAvailable)
                View.Hide();
            else if (currencyBonus.IsDoubleMode)
                View.ShowWithDoubleBonus(currencyBonus.Amount);
            else
                View.Show(currencyBonus.Amount);
        }
    }
}
