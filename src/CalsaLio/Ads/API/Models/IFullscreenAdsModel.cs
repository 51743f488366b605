/*
 * Fullscreen ad contract: checks readiness and tries to show per placement, and raises a
 * completion signal.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;

namespace CalsaLio.Ads.API.Models
{
	public interface IFullscreenAdsModel : IBaseAdsModel
	{
		OnAdCompleteSignal OnAdComplete { get; }

		bool IsAdReady(AdPlacement placement);
		bool TryShowAd(AdPlacement placement);
		string GetProviderId();
	}
}
