/*
 * Payload-free, cross-context signal to show or hide the top bar; nothing listens to it here.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar
{
    public class ToggleTopBarVisibilitySignal : HSignal
    { }
}
