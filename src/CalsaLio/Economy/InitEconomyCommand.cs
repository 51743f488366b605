/*
 * Runs IEconomyModel.Init during the post-binding init sequence.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy
{
    public class InitEconomyCommand : HCommand
    {
        [Inject]
        private IEconomyModel economy;

        public override void Execute() => economy.Init();
    }
}
