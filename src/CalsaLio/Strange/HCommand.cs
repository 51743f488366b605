/*
 * Base of the app's commands: created, injected and executed each time their signal is dispatched.
 */
using strange.extensions.command.impl;

namespace CalsaLio.Strange
{
    public abstract class HCommand : Command
    {
    }
}
