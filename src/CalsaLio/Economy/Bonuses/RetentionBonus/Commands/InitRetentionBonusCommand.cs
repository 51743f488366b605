/*
 * Runs IRetentionBonusModel.Init during the post-binding init sequence.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Commands
{
    public class InitRetentionBonusCommand : HCommand
    {
        [Inject]
        private IRetentionBonusModel retentionBonus;

        /// <summary>
        /// Init loads the reward config, starts the once-a-second timer coroutine and announces the
        /// first reward, so it must run before collection.
        /// </summary>
        public override void Execute() => retentionBonus.Init();
    }
}
