/*
 * Signal carrying the time left before the retention bonus can be collected (zero when it can).
 */
using System;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusTimerUpdateSignal : HSignal<TimeSpan>
    { }
}
