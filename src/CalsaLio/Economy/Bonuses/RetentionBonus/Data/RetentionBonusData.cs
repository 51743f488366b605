/*
 * One reward of the retention bonus: a customization item while the player lacks it, else (or when it
 * names no item) an amount of soft currency. Its icon shows which of the two it gives.
 */
using System;
using CalsaLio.API;
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
    [Serializable]
    public class RetentionBonusData : IBonusData
    {
        public int currency;
        public CustomizationID item;
        public Sprite itemIcon;
        public Sprite currencyIcon;

        public Sprite GetIcon(IEconomyModel economyModel) => GivesItem(economyModel) ? itemIcon : currencyIcon;

        public void Give(IEconomyModel economyModel)
        {
            if (GivesItem(economyModel))
                economyModel.Unlock(item);
            else
                economyModel.SoftCurrency += currency;
        }

        private bool GivesItem(IEconomyModel economyModel) => !item.itemID.IsNullOrEmpty() && !economyModel.IsUnlocked(item);
    }
}
