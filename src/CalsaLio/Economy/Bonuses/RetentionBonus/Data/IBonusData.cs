/*
 * A bonus reward; its icon may depend on what the player already owns.
 */
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
    public interface IBonusData
    {
        Sprite GetIcon(IEconomyModel economyModel);
    }
}
