/*
 * Button of the retention bonus, showing the reward on offer and the time left until it can be collected.
 */
using System;
using CalsaLio.Strange;
using CalsaLio.Utils.UI;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusButton : HButton
    {
        [SerializeField] private TimerField timerField;
        [SerializeField] private Image icon;

        public void SetTimeLeft(TimeSpan timeLeft) => timerField.SetTime(timeLeft);

        public void SetIcon(Sprite sprite) => icon.sprite = sprite;
    }
}
