/*
 * Asks for the custom rewarded ad; the callback learns whether it was watched to the end.
 */
using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.Ads.API.Signals
{
    public class ShowCustomAdSignal : HSignal<UnityAction<bool>>
    { }
}
