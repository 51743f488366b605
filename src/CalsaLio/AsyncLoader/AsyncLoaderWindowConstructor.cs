/*
 * Configures a new loader window before it is shown. A true flag picks the full fade mode and a
 * false flag picks the lockless mode.
 */
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;

namespace CalsaLio.AsyncLoader
{
    public class AsyncLoaderWindowConstructor : IWindowConstructor<AsyncLoaderWindow>
    {
        private readonly bool fullFade;
        
        public AsyncLoaderWindowConstructor(bool fullFade)
        {
            this.fullFade = fullFade;
        }
        
        public void Construct(AsyncLoaderWindow window)
        {
            window.fadeMode = fullFade ? WindowFadeMode.Full : WindowFadeMode.Lockless;
        }
    }
}
