/*
 * Opens the retention bonus window, showing the icon that the bonus data picks for the current
 * economy state.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Economy.Currency;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.Commands
{
    public class OpenBonusWindowCommand : HCommand
    {
        [Inject]
        protected WindowFactory windowFactory;

        [Inject]
        protected IBonusData bonusData;

        [Inject]
        protected IEconomyModel economyModel;

        /// <summary>
        /// Virtual so that a derived command can supply a different icon. The default asks
        /// bonusData, passing the economy model.
        /// </summary>
        protected virtual Sprite Icon => bonusData.GetIcon(economyModel);

        public override void Execute()
        {
            // The icon is read once here, when the window is built.
            RetentionBonusWindowConstructor windowBody = new RetentionBonusWindowConstructor(Icon);

            windowFactory.CreateWindow<RetentionBonusWindow, RetentionBonusWindowConstructor>(windowBody).Show();
        }
    }
}
