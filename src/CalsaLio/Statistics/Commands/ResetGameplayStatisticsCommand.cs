/*
 * Starts the gameplay statistics afresh as a game starts.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class ResetGameplayStatisticsCommand : HCommand
    {
        [Inject] private IGameplayStatistics gameplayStatistics;

        public override void Execute() => gameplayStatistics.Reset();
    }
}
