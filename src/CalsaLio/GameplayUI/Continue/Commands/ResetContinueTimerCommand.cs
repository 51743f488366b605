/*
 * Stops the continue countdown and allows it again, for a new run.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue.Commands
{
    public class ResetContinueTimerCommand : HCommand
    {
        [Inject] private IContinueTimerModel continueTimer;

        public override void Execute() => continueTimer.ResetTimer();
    }
}
