/*
 * Stores the level that CurrentLevelChangeSignal carries.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateCurrentLevelCommand : HCommand
    {
        /// <summary>
        /// Filled with the dispatched signal's int payload, which the command binder injects by its
        /// type.
        /// </summary>
        [Inject] private int level;
        [Inject] private IGameplayStatistics gameplayStatistics;

        public override void Execute() => gameplayStatistics.CurrentLevel = level;
    }
}
