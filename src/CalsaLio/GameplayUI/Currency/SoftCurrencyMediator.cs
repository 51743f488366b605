/*
 * Shows the soft-currency balance on its view and follows each change of it.
 */
using CalsaLio.Economy;
using CalsaLio.Economy.Currency;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Currency
{
    public class SoftCurrencyMediator : HMediator<SoftCurrencyView>
    {
        [Inject] private IEconomyModel economy;
        [Inject] private OnSoftCurrencySignal onSoftCurrencySignal;

        public override void OnRegister()
        {
            base.OnRegister();
            onSoftCurrencySignal.AddListener(ShowBalance);
            // The listener is added before this read, and the read takes the saved balance itself,
            // so the view is right even if the model's start-up announcement came before
            // registration.
            ShowBalance(economy.SoftCurrency);
        }

        public override void OnRemove()
        {
            onSoftCurrencySignal.RemoveListener(ShowBalance);
            base.OnRemove();
        }

        /// <summary>
        /// Shown as the bare integer, for example 1250 as "1250".
        /// </summary>
        private void ShowBalance(int balance) => View.SetText(balance.ToString());
    }
}
