/*
 * Payload-free signal whose commands reload gameplay and reset the per-run state.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameRestartSignal : HSignal
    {}
}
