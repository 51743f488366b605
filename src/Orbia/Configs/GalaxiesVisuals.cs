/*
 * Supplies each galaxy's sky colour, planet colour and planet sprite. Indices wrap around the
 * configured array, and the default planet sprite fills in where an entry has none.
 */
namespace Orbia.Configs
{
    using CalsaLio.Config;
    using UnityEngine;
    using UnityEngine.Serialization;

    [CreateAssetMenu]
    public class GalaxiesVisuals : CommonConfig<GalaxiesVisuals>
    {
        [FormerlySerializedAs("DefaultPlanetSprite")] [SerializeField] private Sprite defaultPlanetSprite;
        [FormerlySerializedAs("_galaxies")] [SerializeField] private GalaxyLook[] galaxies;

        public GalaxyLook GetGalaxyLook(int index)
        {
            // Mathf.Repeat wraps the index in both directions; with 5 looks, 7 maps to 2 and -1
            // maps to 4.
            index = (int) Mathf.Repeat(index, galaxies.Length);
            var galaxy = galaxies[index];

            // GalaxyLook is a struct, so galaxy is a copy; filling in the default sprite changes
            // only the returned value, not the stored array.
            if (galaxy.PlanetSprite == null)
            {
                galaxy.PlanetSprite = defaultPlanetSprite;
            }

            return galaxy;
        }

        [System.Serializable]
        public struct GalaxyLook
        {
            public Color SkyColor;
            public Color PlanetColor;
            public Sprite PlanetSprite;
        }
    }
}
