/*
 * Statistics of the current game: its duration once lost, and the counters that the game's signals
 * update.
 */
namespace CalsaLio.Statistics.API
{
    public interface IGameplayStatistics
    {
        float LastGameDuration { get; }
        int Deaths { get; set; }
        int Levels { get; set; }
        int CurrentLevel { get; set; }
        int SoftCurrency { get; set; }

        void Reset();
        void UpdateLastGameDuration();
    }
}
