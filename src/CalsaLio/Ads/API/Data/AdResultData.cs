namespace CalsaLio.Ads.API.Data
{
    public class AdResultData
    {
        public readonly AdPlacement placement;
        public readonly AdResult result;

        public AdResultData(AdPlacement placement, AdResult result)
        {
            this.placement = placement;
            this.result = result;
        }
    }
}
