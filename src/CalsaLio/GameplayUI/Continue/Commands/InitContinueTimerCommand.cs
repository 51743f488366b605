/*
 * Runs IContinueTimerModel.Init once the configs are loaded.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue.Commands
{
    public class InitContinueTimerCommand : HCommand
    {
        [Inject] private IContinueTimerModel continueTimer;

        public override void Execute() => continueTimer.Init();
    }
}
