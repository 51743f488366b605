/*
 * Payload-free signal that triggers best score, games played and currency bonus updates.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameEndSignal : HSignal
    { }
}
