/*
 * Looks up the loaded config assets by type, or by type and ConfigID.
 */
namespace CalsaLio.Config
{
    public interface IConfigService
    {
        void Init();
        T GetConfig<T>() where T : AbstractConfig;
        T GetConfig<T>(string configID) where T : AbstractConfig;
        void ResetConfigs();
    }
}
