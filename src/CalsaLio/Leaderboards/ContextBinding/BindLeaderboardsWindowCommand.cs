/*
 * Bind step of the leaderboards window; the window has no views to bind yet.
 */
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards.ContextBinding
{
    public class BindLeaderboardsWindowCommand : HBindCommand
    {
        public override void Execute()
        { }
    }
}
