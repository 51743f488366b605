using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Commands;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Audio.Commands;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Strange;

namespace CalsaLio.Ads.ContextBinding
{
    public class BindAdsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnAdShowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnAdCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowCustomAdSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<IFullscreenAdsProviderService>().To<StandInAdsProviderService>().ToSingleton().CrossContext();
            injectionBinder.Bind<IFullscreenAdsModel>().To<FullscreenAdsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<InterstitialsDisplayModel>().ToSingleton().CrossContext();

            commandBinder.Bind<OnAdShowSignal>().To<MuteMusicOnAdCommand>();
            commandBinder.Bind<OnAdCompleteSignal>()
                .To<RestoreMusicAfterAdCommand>()
                .To<TryCollectCurrencyOnAdCommand>();
            commandBinder.Bind<ShowCustomAdSignal>().To<ShowCustomAdCommand>();
        }
    }
}
