// Stand-in for the ad network SDK (not rebuilt): every placement is ready, a shown ad only logs and
// ends on the next frame with the result that the host set in NextResult.
using System.Collections;
using CalsaLio.Ads.API.Data;
using CalsaLio.Utils;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services
{
    public class StandInAdsProviderService : IFullscreenAdsProviderService
    {
        public static AdResult NextResult = AdResult.Finished;

        public event UnityAction<AdResultData> OnAdComplete;
        public event UnityAction<AdShowData> OnAdClick;

        public string ProviderID => "standin";

        public void SetConsent(bool consent) { }

        public bool IsAdReady(AdPlacement placement) => true;

        public bool TryShowAd(AdPlacement placement)
        {
            Debug.Log($"[Ads] showing {placement}");
            CoroutineManager.StartCoroutine(EndAd(placement));
            return true;
        }

        private IEnumerator EndAd(AdPlacement placement)
        {
            yield return null;
            Debug.Log($"[Ads] {placement} ended: {NextResult}");
            OnAdComplete?.Invoke(new AdResultData(placement, NextResult));
        }
    }
}
