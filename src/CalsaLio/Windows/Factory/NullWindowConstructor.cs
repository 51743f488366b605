/*
 * No-op window setup, used by the factory when no constructor is given.
 */
using CalsaLio.Windows;

namespace CalsaLio.Windows.Factory{
    public class NullWindowConstructor<T> : IWindowConstructor<T>
        where T : Window{
        public void Construct(T window){
        }
    }
}
