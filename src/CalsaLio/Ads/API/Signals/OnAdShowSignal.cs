/*
 * Payload-free signal dispatched when a fullscreen ad starts showing.
 */
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals
{
    public class OnAdShowSignal : HSignal
    { }
}
