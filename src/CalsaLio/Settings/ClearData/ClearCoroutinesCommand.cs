/*
 * Stops the coroutines that the clear starts again: the retention bonus timer, which ClearModelsCommand
 * restarts with the model.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    public class ClearCoroutinesCommand : HCommand
    {
        [Inject] private IRetentionBonusModel retentionBonus;

        public override void Execute() => retentionBonus.StopTimer();
    }
}
