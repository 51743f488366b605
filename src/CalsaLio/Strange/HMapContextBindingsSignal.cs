/*
 * First start-up phase of a context: its bind commands run.
 */
namespace CalsaLio.Strange
{
    public class HMapContextBindingsSignal : HSignal { }
}
