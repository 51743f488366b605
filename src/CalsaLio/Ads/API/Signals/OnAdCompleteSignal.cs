using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals
{
    public class OnAdCompleteSignal : HSignal<AdResultData>
    { }
}
