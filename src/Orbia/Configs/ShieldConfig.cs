/*
 * Shield spawning limits read from the ShieldConfig asset: a spawn chance from 0 to 1, a cap per
 * galaxy, and the minimum and maximum number of planets allowed between shields. The Range
 * attributes bound them in the inspector.
 */
namespace Orbia.Configs
{
    using CalsaLio.Config;
    using UnityEngine;

    [CreateAssetMenu]
    public class ShieldConfig : CommonConfig<ShieldConfig>
    {
        [SerializeField] [Range(0, 1)] private float _shieldChance = 0.1f;
        [SerializeField] [Range(0, 10)] private int _maxShieldsPerGalaxy = 1;
        [SerializeField] [Range(2, 50)] private int _maxPlanetsWithoutShield = 10;
        [SerializeField] [Range(0, 10)] private int _minPlanetsWithoutShield = 3;

        public float ShieldChance => _shieldChance;

        public int MaxShieldsPerGalaxy => _maxShieldsPerGalaxy;

        public int MaxPlanetsWithoutShield => _maxPlanetsWithoutShield;

        public int MinPlanetsWithoutShield => _minPlanetsWithoutShield;
    }
}
