/*
 * Provider contract for fullscreen ads that checks readiness and shows per placement, raising
 * completion events with result data and click events with show data.
 */
using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services
{
	public interface IFullscreenAdsProviderService : IAdsProviderService
	{
		event UnityAction<AdResultData> OnAdComplete;
		event UnityAction<AdShowData> OnAdClick;

		bool IsAdReady(AdPlacement placement);
		bool TryShowAd(AdPlacement placement);
	}
}
