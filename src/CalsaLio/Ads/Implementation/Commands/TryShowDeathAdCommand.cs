using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands
{
    public class TryShowDeathAdCommand : HCommand
    {
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;

        public override void Execute() => fullscreenAdsModel.TryShowAd(AdPlacement.Death);
    }
}
