namespace CalsaLio.API
{
    public static class HApi
    {
        public static HGameplay Gameplay { get; internal set; }
        public static HEconomy Economy { get; internal set; }
        public static HUtils Utils { get; internal set; }
        public static HDevelopment Development { get; internal set; }
    }
}
