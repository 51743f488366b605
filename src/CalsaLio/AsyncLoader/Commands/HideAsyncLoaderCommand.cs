/*
 * Runs on ad completion and lowers the loader's request count through TryHide.
 */
using CalsaLio.Strange;

namespace CalsaLio.AsyncLoader.Commands
{
    public class HideAsyncLoaderCommand : HCommand
    {
        [Inject]
        private IAsyncLoaderModel asyncLoader;
        
        public override void Execute()
        {
            asyncLoader.TryHide();
        }
    }
}
