/*
 * Window showing the icon of the retention bonus reward just collected.
 */
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusWindow : Window
    {
        [SerializeField] private Image icon;

        public void SetIcon(Sprite sprite) => icon.sprite = sprite;
    }
}
