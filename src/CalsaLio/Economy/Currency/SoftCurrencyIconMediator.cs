/*
 * Mediator of the soft-currency icon; the icon has no behaviour yet.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Currency
{
    public class SoftCurrencyIconMediator : HMediator<SoftCurrencyIcon>
    { }
}
