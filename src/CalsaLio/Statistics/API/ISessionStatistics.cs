/*
 * Statistics of the running session.
 */
namespace CalsaLio.Statistics.API
{
    public interface ISessionStatistics
    {
        int CurrentStage { get; set; }
    }
}
