/*
 * Init step of the profile; the profile has nothing to load yet.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile
{
    public class InitProfileCommand : HCommand
    {
        public override void Execute()
        { }
    }
}
