/*
 * Registers the continue countdown as a cross-context singleton and binds the continue button to its
 * mediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue.Commands
{
    public class BindContinueCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IContinueTimerModel>().To<ContinueTimerModel>().ToSingleton().CrossContext();
            mediationBinder.BindView<ContinueButton>().ToMediator<ContinueButtonMediator>();
        }
    }
}
