/*
 * Payload-free, cross-context resume signal; no commands are bound to it here.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameResumeSignal : HSignal
    {}
}
