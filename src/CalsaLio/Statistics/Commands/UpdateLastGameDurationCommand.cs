/*
 * Records how long the game that was just lost lasted.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateLastGameDurationCommand : HCommand
    {
        [Inject] private IGameplayStatistics gameplayStatistics;

        public override void Execute() => gameplayStatistics.UpdateLastGameDuration();
    }
}
