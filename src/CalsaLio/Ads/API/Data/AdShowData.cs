namespace CalsaLio.Ads.API.Data
{
    public class AdShowData
    {
        public readonly AdPlacement placement;

        public AdShowData(AdPlacement placement)
        {
            this.placement = placement;
        }
    }
}
