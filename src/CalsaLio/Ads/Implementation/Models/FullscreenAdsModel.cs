using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Services;
using JetBrains.Annotations;

namespace CalsaLio.Ads.Implementation.Models
{
    [UsedImplicitly]
    public class FullscreenAdsModel : IFullscreenAdsModel
    {
        [Inject] private IFullscreenAdsProviderService provider;
        [Inject] private OnAdShowSignal onAdShowSignal;

        [Inject] public OnAdCompleteSignal OnAdComplete { get; private set; }

        public bool IsAdReady(AdPlacement placement) => provider.IsAdReady(placement);

        public bool TryShowAd(AdPlacement placement)
        {
            if (!provider.TryShowAd(placement))
                return false;

            onAdShowSignal.Dispatch();
            return true;
        }

        public string GetProviderId() => provider.ProviderID;

        public void SetConsent(bool consent) => provider.SetConsent(consent);

        public void ResetCallbacks()
        {
            provider.OnAdComplete -= RelayAdComplete;
            provider.OnAdComplete += RelayAdComplete;
        }

        private void RelayAdComplete(AdResultData resultData) => OnAdComplete.Dispatch(resultData);
    }
}
