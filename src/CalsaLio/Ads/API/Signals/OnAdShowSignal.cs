using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals
{
    public class OnAdShowSignal : HSignal
    { }
}
