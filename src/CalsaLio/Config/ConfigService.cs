/*
 * Loads every config asset found under Resources and files them by concrete type, so callers can
 * fetch one by type alone or by type plus ConfigID. Init must run before any GetConfig call,
 * because configMap is only built there. OnChanged fires once loading is done.
 */
using CalsaLio.Strange;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CalsaLio.Config
{
    [UsedImplicitly]
    public class ConfigService : IConfigService
    {
        [Inject] public OnConfigChangeSignal OnChanged { get; private set; }

        /// <summary>
        /// Keeps the loaded array so ResetConfigs can visit every config, whatever its type.
        /// </summary>
        private AbstractConfig[] configs;

        /// <summary>
        /// Each concrete type maps to all of its loaded assets, in load order.
        /// </summary>
        private Dictionary<Type, List<AbstractConfig>> configMap;

        public void Init()
        {
            Debug.Log("[Config] Initializing...");
            // An empty path loads matching assets from all Resources folders.
            BuildConfigMap(Resources.LoadAll<AbstractConfig>(string.Empty));

            OnChanged.Dispatch();
        }
        
        public T GetConfig<T>() where T : AbstractConfig
        {
            Type type = typeof(T);

            if (!configMap.ContainsKey(type))
            {
                Debug.LogErrorFormat("Config of type: {0} not found.", type.Name);
                return null;
            }

            // With several assets of one type, the first one loaded is returned.
            return configMap[type][0] as T;
        }
        
        public T GetConfig<T>(string configID) where T : AbstractConfig
        {
            Type type = typeof(T);
            
            if (!configMap.ContainsKey(type))
            {
                Debug.LogErrorFormat("Config of type: {0} not found.", type.Name);
                return null;
            }
            
            // Find returns null when no asset of the type has a matching ConfigID, which leads to
            // the error path below.
            T config = configMap[type].Find(x => x.ConfigID == configID) as T;
            
            if (config == null)
            {
                Debug.LogErrorFormat("Config with configID: {0} not found.", configID);
                return null;
            }

            return config;
        }

        public void ResetConfigs()
        {
            foreach (AbstractConfig config in configs)
                config.ResetOnChanged();
        }

        private void BuildConfigMap(AbstractConfig[] configs)
        {
            Debug.LogFormat("[Config] Found {0} configs inside 'Resources/' folder.", configs.Length);

            this.configs = configs;

            configMap = new Dictionary<Type, List<AbstractConfig>>();

            foreach (AbstractConfig config in configs)
            {
                // The key is the exact runtime type. A config derived from another type is
                // therefore only found through its own type, not through its base type.
                Type type = config.GetType();

                if (!configMap.ContainsKey(type))
                    configMap[type] = new List<AbstractConfig>();

                configMap[type].Add(config);

                // Each config validates itself as it is added, before OnChanged is dispatched.
                config.ValidateConfig();
            }
        }
    }
}
