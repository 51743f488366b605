/*
 * Read-only tuning numbers from the CustomAdsConfig asset: two galaxy wage weights, a minimum
 * number of average galaxies, a number of games to play before galaxies can be skipped, and the
 * time scale used while skipping. CommonConfig.Ref loads the asset.
 */
namespace Orbia.Configs
{
    using CalsaLio.Config;
    using UnityEngine;

    [CreateAssetMenu]
    public class CustomAdsConfig : CommonConfig<CustomAdsConfig>
    {
        [SerializeField] private float _averageGalaxyWage = 1;
        [SerializeField] private float _bestGalaxyWage = 1;
        [SerializeField] private int _minAverageGalaxies = 3;
        [SerializeField] private int _minGamesToPlayToSkipGalaxies = 3;
        [SerializeField] private float _skippingTimeScale = 2;

        public int MinAverageGalaxies => _minAverageGalaxies;

        public int MinGamesToPlayToSkipGalaxies => _minGamesToPlayToSkipGalaxies;
        public float SkippingTimeScale => _skippingTimeScale;

        public float BestGalaxyWage => _bestGalaxyWage;

        public float AverageGalaxyWage => _averageGalaxyWage;
    }
}
