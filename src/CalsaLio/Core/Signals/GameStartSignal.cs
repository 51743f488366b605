/*
 * Payload-free signal that resets the gameplay statistics when a game starts.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameStartSignal : HSignal
    {}
}
