/*
 * Serves the gameplay, lifetime and session statistics. The lifetime counts live in PlayerPrefs; the
 * others last as long as the app runs. A game's duration runs from its start (or continue) to its loss.
 */
using CalsaLio.Statistics.API;
using UnityEngine;

namespace CalsaLio.Statistics
{
    public class StatisticsModel : IGameplayStatistics, ILifetimeStatistics, ISessionStatistics
    {
        private const string GAMES_PLAYED_PREF = "CalsaLio.Statistics.GamesPlayed";
        private const string SESSIONS_COUNT_PREF = "CalsaLio.Statistics.SessionsCount";

        private float gameStartTime;

        public float LastGameDuration { get; private set; }
        public int Deaths { get; set; }
        public int Levels { get; set; }
        public int CurrentLevel { get; set; }
        public int SoftCurrency { get; set; }
        public int CurrentStage { get; set; }

        public int GamesPlayed
        {
            get => PlayerPrefs.GetInt(GAMES_PLAYED_PREF);
            set => PlayerPrefs.SetInt(GAMES_PLAYED_PREF, value);
        }

        public int SessionsCount
        {
            get => PlayerPrefs.GetInt(SESSIONS_COUNT_PREF);
            set => PlayerPrefs.SetInt(SESSIONS_COUNT_PREF, value);
        }

        public void Reset()
        {
            gameStartTime = Time.time;
            Deaths = Levels = 0;
        }

        public void UpdateLastGameDuration() => LastGameDuration = Time.time - gameStartTime;
    }
}
