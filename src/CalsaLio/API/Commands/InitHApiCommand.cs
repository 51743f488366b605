using System;
using CalsaLio.Strange;
using strange.extensions.injector.api;

namespace CalsaLio.API.Commands
{
    public class InitHApiCommand : HCommand
    {
        [Inject] private IInjectionBinder injectionBinder;

        public override void Execute()
        {
            (HApi.Gameplay as IDisposable)?.Dispose();
            (HApi.Economy as IDisposable)?.Dispose();

            HApi.Gameplay = new HGameplay(injectionBinder);
            HApi.Economy = new HEconomy(injectionBinder);
            HApi.Utils = new HUtils(injectionBinder);
            HApi.Development = new HDevelopment();
        }
    }
}
