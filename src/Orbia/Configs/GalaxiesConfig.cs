/*
 * Gives per-galaxy generation settings by index, and falls back to a default setting past the end
 * of the configured array. It also lists every custom folder name for other code to iterate.
 */
namespace Orbia.Configs
{
    using System.Collections.Generic;
    using CalsaLio.Config;
    using UnityEngine;

    [CreateAssetMenu]
    public class GalaxiesConfig : CommonConfig<GalaxiesConfig>
    {
        [SerializeField] private GalaxySetting[] _settings;
        [SerializeField] private GalaxySetting _defaultSetting = new GalaxiesConfig.GalaxySetting
            {IsFixedOrder = false, PlanetCount = 9, CustomFolder = string.Empty, IncludeEarlier = false};

        /// <summary>
        /// Yields the default setting's folder first, then each configured setting's folder in
        /// array order; empty strings and duplicates are passed through as they are.
        /// </summary>
        public IEnumerable<string> CustomFolderNames
        {
            get
            {
                yield return _defaultSetting.CustomFolder;

                foreach (var s in _settings)
                {
                    yield return s.CustomFolder;
                }
            }
        }

        private GalaxySetting DefaultGalaxySetting => _defaultSetting;

        public GalaxySetting GetConfig(int galaxyIndex)
        {
            // Any index at or beyond the array length gets the shared default setting, so galaxies
            // past the configured list all generate alike.
            return galaxyIndex >= _settings.Length
                ? DefaultGalaxySetting
                : _settings[galaxyIndex];
        }

        [System.Serializable]
        public struct GalaxySetting
        {
            public bool IsFixedOrder;
            public int PlanetCount;
            public string CustomFolder;
            public bool IncludeEarlier;
        }
    }
}
