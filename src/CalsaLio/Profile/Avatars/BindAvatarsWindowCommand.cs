/*
 * Bind step of the avatars window; the window has no views to bind yet.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Avatars
{
    public class BindAvatarsWindowCommand : HBindCommand
    {
        public override void Execute()
        { }
    }
}
