/*
 * Keeps the higher of the best score and the current score as the best score.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Score
{
    public class UpdateBestScoreCommand : HCommand
    {
        [Inject] private IScoreModel scoreModel;

        public override void Execute() => scoreModel.BestScore = Mathf.Max(scoreModel.BestScore, scoreModel.CurrentScore);
    }
}
