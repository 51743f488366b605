/*
 * Runs when an ad is shown, with no full fade and the default three-second timeout.
 */
using CalsaLio.Strange;

namespace CalsaLio.AsyncLoader.Commands
{
    public class ShowAsyncLoaderCommand : HCommand
    {
        [Inject]
        private IAsyncLoaderModel asyncLoader;
        
        public override void Execute()
        {
            asyncLoader.TryShow(false);
        }
    }
}
