/*
 * Counts one more death and one more level; runs when a level ends and when a game is lost.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class IncrementDeathsAndLevelsCommand : HCommand
    {
        [Inject] private IGameplayStatistics gameplayStatistics;

        public override void Execute()
        {
            gameplayStatistics.Deaths++;
            gameplayStatistics.Levels++;
        }
    }
}
