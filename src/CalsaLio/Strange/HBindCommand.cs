/*
 * Command that adds bindings to the context running it, through that context's three binders.
 */
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace CalsaLio.Strange
{
    public abstract class HBindCommand : HCommand
    {
        [Inject] protected IInjectionBinder injectionBinder;
        [Inject] protected ICommandBinder commandBinder;
        [Inject] protected IMediationBinder mediationBinder;
    }
}
