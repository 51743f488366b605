/*
 * Sets the current score back to zero for a new game.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class ResetCurrentScoreCommand : HCommand
    {
        [Inject] private IScoreModel scoreModel;

        public override void Execute() => scoreModel.CurrentScore = 0;
    }
}
