/*
 * Signal carrying the currency bonus amount that is collected; it credits it and shows its window.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
    public class CollectCurrencyBonusSignal : HSignal<int>
    { }
}
