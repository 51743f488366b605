/*
 * Lazily loads one config asset per type from Resources at "Config/<type name>" and caches it.
 * Unity's null check reloads the asset if the cached one was destroyed.
 */
namespace Orbia.Configs
{
    using CalsaLio.Config;
    using UnityEngine;

    public abstract class CommonConfig<T> : AbstractConfig
        where T : AbstractConfig
    {
        private static T @ref;

        public static T Ref => @ref
            ? @ref
            : (@ref = Resources.Load("Config/" + typeof(T).Name) as T);
    }
}
