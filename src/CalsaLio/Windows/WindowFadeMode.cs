/*
 * How much the fade behind a window darkens the screen: not at all, partly, fully, or not at all
 * while letting input through (Lockless).
 */
namespace CalsaLio.Windows
{
    public enum WindowFadeMode
    {
        None,
        Fade,
        Full,
        Lockless,
    }
}
