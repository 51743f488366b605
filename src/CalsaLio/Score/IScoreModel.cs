/*
 * The current game's score and the best score, which is saved.
 */
namespace CalsaLio.Score
{
    public interface IScoreModel
    {
        int CurrentScore { get; set; }
        int BestScore { get; set; }
    }
}
