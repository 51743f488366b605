/*
 * Payload-free signal that triggers duration and death counting and a possible death ad.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	public class GameLostSignal : HSignal
	{}
}
