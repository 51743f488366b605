/*
 * Bind step of the settings window; the window has no views to bind yet.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    public class BindSettingsWindowCommand : HBindCommand
    {
        public override void Execute()
        { }
    }
}
