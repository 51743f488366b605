/*
 * Base of the config assets that ConfigService loads from Resources. ConfigID tells apart several
 * assets of one type. The two hooks do nothing unless a config overrides them.
 */
using UnityEngine;

namespace CalsaLio.Config
{
    public abstract class AbstractConfig : ScriptableObject
    {
        [SerializeField, ConfigID] private string configID;

        public string ConfigID => configID;

        /// <summary>
        /// Called by ConfigService.ResetConfigs; a config drops here what it derived from its data.
        /// </summary>
        public virtual void ResetOnChanged()
        { }

        /// <summary>
        /// Called as the config is loaded; a config checks its own values here.
        /// </summary>
        public virtual void ValidateConfig()
        { }
    }
}
