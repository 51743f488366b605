/*
 * Keeps the current score in memory and the best score in PlayerPrefs.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Score
{
    [UsedImplicitly]
    public class ScoreModel : IScoreModel
    {
        private const string BEST_SCORE_PREF = "CalsaLio.Score.BestScore";

        public int CurrentScore { get; set; }

        public int BestScore
        {
            get => PlayerPrefs.GetInt(BEST_SCORE_PREF);
            set => PlayerPrefs.SetInt(BEST_SCORE_PREF, value);
        }
    }
}
