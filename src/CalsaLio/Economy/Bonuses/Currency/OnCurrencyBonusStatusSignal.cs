/*
 * Signal carrying whether the currency bonus is available.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
    public class OnCurrencyBonusStatusSignal : HSignal<bool>
    { }
}
