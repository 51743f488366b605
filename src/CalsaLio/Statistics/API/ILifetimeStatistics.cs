/*
 * Counts kept over the app's lifetime, saved between sessions.
 */
namespace CalsaLio.Statistics.API
{
    public interface ILifetimeStatistics
    {
        int GamesPlayed { get; set; }
        int SessionsCount { get; set; }
    }
}
