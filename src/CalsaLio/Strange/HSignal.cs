/*
 * Base signals of the app: without a payload, and with one that the bound commands can inject by its type.
 */
using strange.extensions.signal.impl;

namespace CalsaLio.Strange
{
    public class HSignal : Signal
    {
    }

    public class HSignal<T> : Signal<T>
    {
    }
}
