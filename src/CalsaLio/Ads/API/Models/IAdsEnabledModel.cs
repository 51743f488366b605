/*
 * Contract for switching ads on and off, overall and per placement, set up with a fullscreen ads
 * model through Init.
 */
using CalsaLio.Ads.API.Data;

namespace CalsaLio.Ads.API.Models
{
    public interface IAdsEnabledModel
    {
        bool AreAdsEnabled { get; }
        bool AreRewardedAdsEnabled { get; }
        
        void Init(IFullscreenAdsModel fullscreenAdsModel);
        void EnableAds(bool isEnabled);
        bool IsAdEnabled(AdPlacement placement);
    }
}
