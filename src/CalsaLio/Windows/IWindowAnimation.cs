/*
 * Contract for a window's show and hide animations, each returning a float.
 */
namespace CalsaLio.Windows{
    public interface IWindowAnimation{
        float Show();
        float Hide();
    }
}
