/*
 * Fills a new window of type T with its content before it is shown.
 */
namespace CalsaLio.Windows.Factory
{
    public interface IWindowConstructor<T> where T : Window
    {
        void Construct(T window);
    }
}
