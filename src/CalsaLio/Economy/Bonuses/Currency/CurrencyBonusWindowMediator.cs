/*
 * Mediator of the currency bonus window; the window needs nothing from the models yet.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
    public class CurrencyBonusWindowMediator : HMediator<CurrencyBonusWindow>
    { }
}
