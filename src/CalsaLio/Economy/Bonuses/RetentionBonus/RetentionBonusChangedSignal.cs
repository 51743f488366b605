/*
 * Payload-free signal dispatched when the reward that the retention bonus offers may have changed.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusChangedSignal : HSignal
    { }
}
