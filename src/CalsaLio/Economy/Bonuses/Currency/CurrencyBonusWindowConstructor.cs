/*
 * Fills the currency bonus window with the collected amount.
 */
using CalsaLio.Windows.Factory;

namespace CalsaLio.Economy.Bonuses.Currency
{
    public class CurrencyBonusWindowConstructor : IWindowConstructor<CurrencyBonusWindow>
    {
        private readonly int amount;

        public CurrencyBonusWindowConstructor(int amount)
        {
            this.amount = amount;
        }

        public void Construct(CurrencyBonusWindow window) => window.SetAmount(amount);
    }
}
