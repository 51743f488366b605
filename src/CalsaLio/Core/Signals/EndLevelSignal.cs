/*
 * Payload-free signal that increments the death and level counters.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	public class EndLevelSignal : HSignal { }
}
