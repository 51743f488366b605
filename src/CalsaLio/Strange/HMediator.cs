/*
 * Mediator of a view of type T; the view is injected before OnRegister.
 */
using strange.extensions.mediation.impl;

namespace CalsaLio.Strange
{
    public abstract class HMediator<T> : Mediator where T : View
    {
        [Inject] protected T View { get; private set; }
    }
}
