/*
 * Entry point of the framework for the game's scripts. InitHApiCommand sets the four parts when the
 * root context starts.
 */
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
