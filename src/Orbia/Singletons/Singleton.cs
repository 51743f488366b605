/*
 * Gives lazy, single-instance access through Ref: the first read creates a GameObject named after
 * T, keeps it across scene loads, and adds a T component to it. The non-generic base gives the
 * type constraint a common type.
 */
using UnityEngine;

namespace Orbia.Singletons
{
    public abstract class Singleton : MonoBehaviour
    {
    }

    public abstract class Singleton<T> : Singleton where T : Singleton
    {
        private static T instance;
        private static bool initialized;

        protected static T Ref => initialized ? instance : (instance = CreateSingleton());

        private static T CreateSingleton()
        {
            var host = new GameObject(typeof(T).Name);
            DontDestroyOnLoad(host);
            initialized = true;

            return host.AddComponent<T>();
        }
    }
}
