/*
 * Binds CurrencyBonusWindow to its mediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
    public class BindCurrencyBonusWindowCommand : HBindCommand
    {
        public override void Execute() => mediationBinder.BindView<CurrencyBonusWindow>().ToMediator<CurrencyBonusWindowMediator>();
    }
}
