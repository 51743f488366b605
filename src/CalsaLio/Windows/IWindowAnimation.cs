/*
 * Show and hide animations of a window; each returns its duration in seconds.
 */
namespace CalsaLio.Windows
{
    public interface IWindowAnimation
    {
        float Show();
        float Hide();
    }
}
