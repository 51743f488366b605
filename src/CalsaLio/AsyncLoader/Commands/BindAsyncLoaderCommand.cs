/*
 * Registers the loader model as a single instance shared across contexts. It also maps the ad show
 * signal to the command that shows the loader and the ad complete signal to the command that hides
 * it.
 */
using CalsaLio.Ads.API.Signals;
using CalsaLio.Strange;

namespace CalsaLio.AsyncLoader.Commands
{
    public class BindAsyncLoaderCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder
                .Bind<IAsyncLoaderModel>()
                .To<AsyncLoaderModel>()
                .ToSingleton()
                .CrossContext();

            commandBinder.Bind<OnAdShowSignal>().To<ShowAsyncLoaderCommand>();
            commandBinder.Bind<OnAdCompleteSignal>().To<HideAsyncLoaderCommand>();
        }
    }
}
