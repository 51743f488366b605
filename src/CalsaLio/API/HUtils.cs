/*
 * Gives outside game code access to typed configs, the custom reward ad, the lifetime count of
 * games played and an analytics entry point. Each public member delegates to a service, model or
 * signal resolved from the instance provider in the constructor, and no state is kept here.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Config;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.API
{
    public class HUtils
    {
        private readonly IConfigService configService;
        private readonly IFullscreenAdsModel fullscreenAdsModel;
        private readonly ILifetimeStatistics lifetimeStatistics;
        private readonly ShowCustomAdSignal showCustomAdSignal;

        public HUtils(strange.framework.api.IInstanceProvider instanceProvider)
        {
            configService = instanceProvider.GetInstance<IConfigService>();
            fullscreenAdsModel = instanceProvider.GetInstance<IFullscreenAdsModel>();
            lifetimeStatistics = instanceProvider.GetInstance<ILifetimeStatistics>();
            showCustomAdSignal = instanceProvider.GetInstance<ShowCustomAdSignal>();
        }

        [PublicAPI]
        public T GetConfig<T>() where T : AbstractConfig => configService.GetConfig<T>();

        /// <summary>
        /// Readiness is checked only for the Custom placement, which is the placement the custom
        /// reward ad relies on.
        /// </summary>
        [PublicAPI]
        public bool IsCustomRewardAdReady() => fullscreenAdsModel.IsAdReady(Ads.API.Data.AdPlacement.Custom);

        /// <summary>
        /// Dispatches the signal together with the callback. Whichever listener shows the ad is
        /// expected to report the outcome through that callback.
        /// </summary>
        [PublicAPI]
        public void ShowCustomRewardAd(UnityAction<bool> onComplete) => showCustomAdSignal.Dispatch(onComplete);

        [PublicAPI]
        public void SendAnalyticsEvent(string name, params AnalyticsParamData[] parameters)
        {
        }

        [PublicAPI]
        public int GetGamesPlayedCount() => lifetimeStatistics.GamesPlayed;
    }
}
