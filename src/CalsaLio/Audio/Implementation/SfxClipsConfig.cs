/*
 * Builds a lookup from sound-effect type to its clip data, taken from a list edited on a
 * ScriptableObject asset. The dictionary is built the first time it is read and then reused, so
 * later edits to the list are not picked up.
 */
using System.Collections.Generic;
using UnityEngine;
using CalsaLio.Audio.API;

namespace CalsaLio.Audio.Implementation
{
    [CreateAssetMenu(fileName = "SfxClipsConfig", menuName = "CalsaLio/Audio/SfxClipsConfig", order = 1)]
    public class SfxClipsConfig : ScriptableObject
    {
        [SerializeField]
        private List<SfxData> sfxClips;

        /// <summary>
        /// Cache for SfxDictionary. It stays null until the first read and is never rebuilt
        /// afterwards.
        /// </summary>
        private Dictionary<SfxType, SfxData> sfxDictionary;
        public Dictionary<SfxType, SfxData> SfxDictionary
        {
            get
            {
                if (sfxDictionary == null)
                {
                    sfxDictionary = new Dictionary<SfxType, SfxData>();

                    foreach (SfxData sfx in sfxClips)
                    {
                        // When two list entries share a type, the first one is kept and each later
                        // one only logs a warning. For example, two entries of the same type
                        // resolve to the earlier one.
                        if (sfxDictionary.ContainsKey(sfx.type))
                        {
                            Debug.LogWarningFormat(this, "Sfx: {0} is already loaded", sfx.type);
                            continue;
                        }

                        sfxDictionary.Add(sfx.type, sfx);
                    }
                }

                return sfxDictionary;
            }
        }
    }
}
