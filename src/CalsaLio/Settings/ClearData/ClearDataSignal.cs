/*
 * Payload-free signal that wipes the saved data: coroutines, then prefs, then models.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    public class ClearDataSignal : HSignal
    { }
}
