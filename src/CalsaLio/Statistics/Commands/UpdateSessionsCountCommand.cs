/*
 * Counts one more session as the app launches.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateSessionsCountCommand : HCommand
    {
        [Inject] private ILifetimeStatistics lifetimeStatistics;

        public override void Execute()
        {
            // The ++ reads the saved count and writes it back plus one before the log reads it
            // again, so a first launch, with nothing saved, logs session 1.
            lifetimeStatistics.SessionsCount++;
            Debug.LogFormat("[Statistics] Session {0}", lifetimeStatistics.SessionsCount);
        }
    }
}
