/*
 * Collects the currency bonus after an ad result, but only for a finished ad in the currency
 * placement.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
    public class TryCollectCurrencyOnAdCommand : HCommand
    {
        [Inject]
        private AdResultData resultData;

        [Inject]
        private ICurrencyBonusModel currencyBonus;

        public override void Execute()
        {
            // A result for any other placement, or any result other than Finished, is ignored.
            if (resultData.placement == AdPlacement.Currency && resultData.result == AdResult.Finished)
                currencyBonus.Collect();
        }
    }
}
