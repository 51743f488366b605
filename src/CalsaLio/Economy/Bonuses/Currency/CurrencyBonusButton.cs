/*
 * Button that shows the offered currency bonus, either as a number or as a double-bonus label.
 * Both show paths activate the object, store the amount and raise OnCurrencyShow with that amount,
 * so listeners see the same value whichever label is shown.
 */
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Economy.Bonuses.Currency
{
    public class CurrencyBonusButton : HButton
    {
        /// <summary>
        /// Label shown instead of the number when double mode applies.
        /// </summary>
        private const string DOUBLE_CURRENCY = "DOUBLE";

        [SerializeField]
        private Text amountField;

        public int Amount { get; private set; }

        public event UnityAction<int> OnCurrencyShow;

        /// <summary>
        /// Shared first step of both show paths: it stores the amount and activates the object.
        /// </summary>
        private void PrepareView(int currencyAmount)
		{
            Amount = currencyAmount;
            gameObject.SetActive(true);
		}

        public void Show(int currencyAmount)
        {
            PrepareView(currencyAmount);

            // The "0" format prints the plain integer, so 150 shows as "150".
            amountField.text = currencyAmount.ToString("0");

            OnCurrencyShow.Dispatch(Amount);
        }

        public void ShowWithDoubleBonus(int currencyAmount)
        {
            PrepareView(currencyAmount);

            // Only the label changes; Amount still holds the value that was passed in.
            amountField.text = DOUBLE_CURRENCY;

            OnCurrencyShow.Dispatch(Amount);
        }

        public void Hide() => gameObject.SetActive(false);
    }
}
