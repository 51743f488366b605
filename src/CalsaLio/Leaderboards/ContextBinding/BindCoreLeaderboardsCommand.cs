/*
 * Bind step of the leaderboards in the root context; there is no leaderboard service to bind yet.
 */
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards.ContextBinding
{
    public class BindCoreLeaderboardsCommand : HBindCommand
    {
        public override void Execute()
        { }
    }
}
