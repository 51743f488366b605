/*
 * Signal carrying the retention bonus reward being collected.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusCollectedSignal : HSignal<IBonusData>
    { }
}
