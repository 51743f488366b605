/*
 * Maps a galaxy index to a speed multiplier, using limits set in the DifficultyConfig asset.
 */
namespace Orbia.Configs
{
    using CalsaLio.Config;
    using UnityEngine;

    [CreateAssetMenu]
    public class DifficultyConfig : CommonConfig<DifficultyConfig>
    {
        [SerializeField] private int _lastSlowGalaxy = 5;
        [SerializeField] private int _lastFastGalaxy = 15;
        [SerializeField] private float _maxSpeedMultiplier = 1;

        public float GetSpeedMultiplier(int galaxyIndex)
        {
            // InverseLerp clamps, so the result is 1 up to _lastSlowGalaxy and _maxSpeedMultiplier
            // from _lastFastGalaxy on. With the defaults and a maximum of 2, galaxy 10 gives 1.5.
            return Mathf.Lerp(1, _maxSpeedMultiplier, Mathf.InverseLerp(_lastSlowGalaxy, _lastFastGalaxy, galaxyIndex));
        }
    }
}
