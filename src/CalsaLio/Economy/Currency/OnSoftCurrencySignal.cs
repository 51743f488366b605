/*
 * Signal carrying the new soft-currency balance after each change.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Currency
{
    public class OnSoftCurrencySignal : HSignal<int>
    { }
}
