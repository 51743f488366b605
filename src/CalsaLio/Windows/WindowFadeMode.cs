/*
 * Four fade modes for a window; None, the first, is the enum's default value.
 */
namespace CalsaLio.Windows{
    public enum WindowFadeMode{
        None,
        Fade,
        Full,
        Lockless,
    }
}
