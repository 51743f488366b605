/*
 * After the prefs are cleared: resets the configs and has the models that hold saved values, or run
 * on coroutines, start again from the cleared data.
 */
using CalsaLio.Audio.API;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    public class ClearModelsCommand : HCommand
    {
        [Inject] private IConfigService configService;
        [Inject] private IAudioSettingsModel audioSettings;
        [Inject] private IEconomyModel economy;
        [Inject] private IRetentionBonusModel retentionBonus;

        public override void Execute()
        {
            configService.ResetConfigs();
            audioSettings.Init();
            economy.Init();
            retentionBonus.Init();
        }
    }
}
