/*
 * Counts one more game played as a game ends.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateGamesPlayedCommand : HCommand
    {
        [Inject] private ILifetimeStatistics lifetimeStatistics;

        public override void Execute() => lifetimeStatistics.GamesPlayed++;
    }
}
