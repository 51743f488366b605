/*
 * Soft-currency icon of the UI; its mediator adds nothing yet.
 */
using strange.extensions.mediation.impl;

namespace CalsaLio.Economy.Currency
{
    public class SoftCurrencyIcon : View
    { }
}
