/*
 * Last start-up phase of a context: its launch commands run.
 */
namespace CalsaLio.Strange
{
    public class HLaunchContextSignal : HSignal { }
}
