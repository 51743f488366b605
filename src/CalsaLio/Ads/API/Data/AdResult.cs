/*
 * Outcome of a shown ad: finished, skipped or failed.
 */
namespace CalsaLio.Ads.API.Data
{
    public enum AdResult
    {
        Finished     = 0,
        Skipped      = 1,
        Failed       = 2,
    }
}
