/*
 * Builds a currency bonus window for the injected amount and shows it. This follows the credit
 * step in the collect flow.
 */
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
    public class ShowCurrencyBonusWindowCommand : HCommand
    {
        [Inject]
        private int amount;

        [Inject]
        private WindowFactory windowFactory;

        public override void Execute()
        {
            // The window constructor receives the same int that was credited.
            CurrencyBonusWindowConstructor windowBody = new CurrencyBonusWindowConstructor(amount);

            windowFactory.CreateWindow<CurrencyBonusWindow, CurrencyBonusWindowConstructor>(windowBody).Show();
        }
    }
}
