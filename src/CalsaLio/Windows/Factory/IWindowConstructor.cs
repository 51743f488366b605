/*
 * Contract for code that sets up a given window of type T.
 */
namespace CalsaLio.Windows.Factory{
    public interface IWindowConstructor<T> where T : Window{
        void Construct(T window);
    }
}
