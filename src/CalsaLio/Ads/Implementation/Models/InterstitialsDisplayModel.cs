using System;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Models
{
    [UsedImplicitly]
    public class InterstitialsDisplayModel
    {
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;

        public void TryShowAd(AdPlacement placement, UnityAction onComplete) =>
            TryShowAd(placement, result => onComplete.Dispatch());

        public void TryShowAd(AdPlacement placement, UnityAction<AdResult> onComplete)
        {
            Action<AdResultData> onAdComplete = null;
            onAdComplete = resultData =>
            {
                if (resultData.placement != placement)
                    return;

                fullscreenAdsModel.OnAdComplete.RemoveListener(onAdComplete);
                onComplete.Dispatch(resultData.result);
            };

            fullscreenAdsModel.OnAdComplete.AddListener(onAdComplete);

            if (!fullscreenAdsModel.IsAdReady(placement) || !fullscreenAdsModel.TryShowAd(placement))
            {
                fullscreenAdsModel.OnAdComplete.RemoveListener(onAdComplete);
                onComplete.Dispatch(AdResult.Failed);
            }
        }
    }
}
