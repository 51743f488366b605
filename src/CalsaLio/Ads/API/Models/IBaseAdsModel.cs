/*
 * Base contract for ad models: passing on user consent and resetting callbacks.
 */
using CalsaLio.Ads.API.Signals;

namespace CalsaLio.Ads.API.Models
{
	public interface IBaseAdsModel
	{
		void SetConsent(bool consent);
		void ResetCallbacks();
	}
}
