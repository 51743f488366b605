/*
 * World radii for the player, planets and the small and big enemies, read from the Sizes asset.
 * Each is bounded in the inspector to between 0.1 and 3 units.
 */
namespace Orbia.Configs
{
    using CalsaLio.Config;
    using UnityEngine;

    [CreateAssetMenu]
    public class Sizes : CommonConfig<Sizes>
    {
        [SerializeField] [Range(0.1f, 3)] private float _playerRadius = 0.2f;
        [SerializeField] [Range(0.1f, 3)] private float _planetRadius = 0.3f;
        [SerializeField] [Range(0.1f, 3)] private float _enemySmallRadius = 0.175f;
        [SerializeField] [Range(0.1f, 3)] private float _enemyBigRadius = 0.36f;

        public float PlayerRadius => _playerRadius;
        public float PlanetRadius => _planetRadius;
        public float EnemySmallRadius => _enemySmallRadius;
        public float EnemyBigRadius => _enemyBigRadius;
    }
}
