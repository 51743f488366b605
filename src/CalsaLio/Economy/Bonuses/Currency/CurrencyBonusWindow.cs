/*
 * Window telling the currency bonus amount just collected.
 */
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Bonuses.Currency
{
    public class CurrencyBonusWindow : Window
    {
        [SerializeField] private Text amountField;

        public void SetAmount(int amount) => amountField.text = amount.ToString();
    }
}
