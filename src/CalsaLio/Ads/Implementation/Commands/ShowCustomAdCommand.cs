using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Commands
{
    public class ShowCustomAdCommand : HCommand
    {
        [Inject] private UnityAction<bool> onComplete;
        [Inject] private InterstitialsDisplayModel adsDisplay;

        public override void Execute() =>
            adsDisplay.TryShowAd(AdPlacement.Custom, result => onComplete.Dispatch(result == AdResult.Finished));
    }
}
