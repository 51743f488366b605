/*
 * Adds the injected int amount to the soft-currency balance. The amount is added as given, with no
 * limit.
 */
using CalsaLio.Economy.Currency;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
    public class CollectCurrencyBonusCommand : HCommand
    {
        [Inject]
        private int currencyAmount;

        [Inject]
        private IEconomyModel economy;

        public override void Execute() => economy.SoftCurrency += currencyAmount;
    }
}
