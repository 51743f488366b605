/*
 * Command that triggers ConfigService.Init, building the config map from Resources.
 */
using CalsaLio.Strange;

namespace CalsaLio.Config
{
    public class InitConfigCommand : HCommand
    {
        [Inject] private IConfigService config;

        public override void Execute() => config.Init();
    }
}
