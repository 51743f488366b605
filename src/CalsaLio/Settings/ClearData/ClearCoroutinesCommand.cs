/*
 * Stops every coroutine that CoroutineManager runs.
 */
using CalsaLio.Strange;
using CalsaLio.Utils;

namespace CalsaLio.Settings.ClearData
{
    public class ClearCoroutinesCommand : HCommand
    {
        public override void Execute() => CoroutineManager.StopAllCoroutines();
    }
}
