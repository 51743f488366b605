/*
 * Binds the soft-currency icon, the balance view and the currency bonus button to their mediators.
 */
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Currency;
using CalsaLio.GameplayUI.Currency;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
    public class BindCurrencyViewsCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<SoftCurrencyIcon>().ToMediator<SoftCurrencyIconMediator>();
            mediationBinder.BindView<SoftCurrencyView>().ToMediator<SoftCurrencyMediator>();
            mediationBinder.BindView<CurrencyBonusButton>().ToMediator<CurrencyBonusMediator>();
        }
    }
}
