/*
 * Bind step of the quit window; the window has no views to bind yet.
 */
using CalsaLio.Strange;

namespace CalsaLio.Quit
{
    public class BindQuitWindowCommand : HBindCommand
    {
        public override void Execute()
        { }
    }
}
