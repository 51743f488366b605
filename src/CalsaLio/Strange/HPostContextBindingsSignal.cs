/*
 * Second start-up phase of a context: its init commands run.
 */
namespace CalsaLio.Strange
{
    public class HPostContextBindingsSignal : HSignal { }
}
