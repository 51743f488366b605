/*
 * Signal carrying an int level, handled by UpdateCurrentLevelCommand.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class CurrentLevelChangeSignal : HSignal<int> { }
}
