/*
 * Payload-free, cross-context pause signal; no commands are bound to it here.
 */
using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.Core.Signals
{
    public class GamePauseSignal : HSignal
    {}
}
