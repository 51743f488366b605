/*
 * Text showing the soft-currency balance.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Currency
{
    public class SoftCurrencyView : HText
    { }
}
