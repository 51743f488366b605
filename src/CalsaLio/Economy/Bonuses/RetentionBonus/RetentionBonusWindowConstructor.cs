/*
 * Fills the retention bonus window with the reward's icon.
 */
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// The icon is taken when the constructor is made, so later changes to the reward do not alter
    /// the open window.
    /// </summary>
    public class RetentionBonusWindowConstructor : IWindowConstructor<RetentionBonusWindow>
    {
        private readonly Sprite icon;

        public RetentionBonusWindowConstructor(Sprite icon)
        {
            this.icon = icon;
        }

        public void Construct(RetentionBonusWindow window) => window.SetIcon(icon);
    }
}
