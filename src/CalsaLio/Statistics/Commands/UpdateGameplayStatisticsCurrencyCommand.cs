/*
 * Mirrors the soft-currency balance that OnSoftCurrencySignal carries into the gameplay statistics.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateGameplayStatisticsCurrencyCommand : HCommand
    {
        [Inject] private int softCurrency;
        [Inject] private IGameplayStatistics gameplayStatistics;

        public override void Execute() => gameplayStatistics.SoftCurrency = softCurrency;
    }
}
