/*
 * Payload-free, cross-context new-level signal; no commands are bound to it here.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	public class NewLevelSignal : HSignal { }
}
