/*
 * Payload-free, cross-context continue signal; no commands are bound to it here.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	public class GameContinueSignal : HSignal
	{}
}
