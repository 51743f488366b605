/*
 * Counts one more claim of the retention bonus, which moves its offer on to the next reward.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Commands
{
    public class IncrementRetentionBonusClaimedCommand : HCommand
    {
        [Inject]
        private IRetentionBonusModel retentionBonus;

        public override void Execute() => retentionBonus.ClaimedCount++;
    }
}
