/*
 * Names the places in the game where an ad can be asked for; the fullscreen ad calls take it to
 * check readiness and to show.
 */
namespace CalsaLio.Ads.API.Data
{
    public enum AdPlacement
    {
        Default              = 0,
        Continue             = 1,
        Currency             = 2,
        Custom               = 3,
        Death                = 4,
        Restart              = 5,
        SpeedUpWordTimer     = 8,
    }
}
