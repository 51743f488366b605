namespace CalsaLio.API
{
    public struct AnalyticsParamData
    {
        public readonly string name;
        public readonly string value;

        public AnalyticsParamData(string name, string value)
        {
            this.name = name;
            this.value = value;
        }
    }
}
