/*
 * Refreshes the retention bonus model with an argument of true; runs after each customization
 * unlock.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Commands
{
    public class RefreshBonusesCommand : HCommand
    {
        [Inject]
        private IRetentionBonusModel retentionBonusModel;

        public override void Execute() => retentionBonusModel.Refresh(true);
    }
}
