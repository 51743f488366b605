using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Ads.ContextBinding
{
    public class InitAdsCommand : HCommand
    {
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;

        public override void Execute() => fullscreenAdsModel.ResetCallbacks();
    }
}
