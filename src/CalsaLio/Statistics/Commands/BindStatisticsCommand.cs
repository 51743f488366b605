/*
 * Binds one statistics model, shared by all contexts, as the gameplay, lifetime and session statistics.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class BindStatisticsCommand : HBindCommand
    {
        public override void Execute()
        {
            StatisticsModel statistics = new StatisticsModel();

            injectionBinder.Bind<IGameplayStatistics>().ToValue(statistics).CrossContext();
            injectionBinder.Bind<ILifetimeStatistics>().ToValue(statistics).CrossContext();
            injectionBinder.Bind<ISessionStatistics>().ToValue(statistics).CrossContext();
        }
    }
}
