/*
 * Keeps a stack of spare instances for each prefab and hands them out on request. GetInstance pops
 * a spare, or instantiates a new one as a child of the pool object. Each created instance gets a
 * Poolable component whose OnDisable pushes it back onto its prefab's stack, so deactivating an
 * object returns it to the pool. DisableAllInstances deactivates every child and so returns them
 * all.
 */
using System.Collections.Generic;
using Orbia.Utils;
using UnityEngine;

namespace Orbia.Singletons
{
    public sealed class Pool : Singleton<Pool>
    {
        #region Data

        private Transform catchedTransform;

        /// <summary>
        /// Keyed by the prefab passed to GetInstance; each stack holds only instances created from
        /// that key, so the casts in GetOrCreate match.
        /// </summary>
        private readonly Dictionary<Object, Stack<Object>> instances = new Dictionary<Object, Stack<Object>>();

        /// <summary>
        /// Added to each created instance so that its own deactivation triggers the return to the
        /// pool.
        /// </summary>
        private class Poolable : MonoBehaviour
        {
            public event System.Action OnDisabled = delegate { };

            private void OnDisable()
            {
                OnDisabled();
            }
        }

        #endregion

        #region Private Interface

        private void Awake()
        {
            catchedTransform = transform;
        }

        private T GetOrCreate<T>(T key) where T : Component
        {
            Stack<Object> stack = GetOrCreateStack(key);

            return stack.Count > 0 ? stack.Pop() as T : Create(key);
        }

        private GameObject GetOrCreate(GameObject key)
        {
            Stack<Object> stack = GetOrCreateStack(key);

            return stack.Count > 0 ? stack.Pop() as GameObject : Create(key);
        }

        private Stack<Object> GetOrCreateStack(Object key)
        {
            if (!instances.TryGetValue(key, out Stack<Object> stack))
            {
                instances.Add(key, stack = new Stack<Object>());
            }

            return stack;
        }

        private T Create<T>(T key) where T : Component
        {
            T obj = Instantiate(key, catchedTransform);
            GameObject gameObject = obj.gameObject;

            // The closure captures both the key and the instance, so every later deactivation
            // pushes the instance onto the stack it came from.
            gameObject.AddComponent<Poolable>().OnDisabled += () => GetOrCreateStack(key).Push(obj);

            return obj;
        }

        private GameObject Create(GameObject key)
        {
            var g = Instantiate(key, catchedTransform);

            g.AddComponent<Poolable>().OnDisabled += () => GetOrCreateStack(key).Push(g);

            return g;
        }

        #endregion

        #region Public Interface

        public static T GetInstance<T>(T prefab, bool activate = true) where T : Component
        {
            T instance = Ref.GetOrCreate(prefab);

            if (activate)
            {
                instance.gameObject.SetActive(true);
            }

            return instance;
        }

        public static GameObject GetInstance(GameObject prefab, bool activate = true)
        {
            GameObject instance = Ref.GetOrCreate(prefab);

            if (activate)
            {
                instance.SetActive(true);
            }

            return instance;
        }

        public static void DisableAllInstances()
        {
            // Deactivating each child fires its Poolable and returns it; children that are already
            // inactive fire no OnDisable.
            foreach (Transform child in Ref.catchedTransform)
            {
                child.gameObject.SetActive(false);
            }
        }

        #endregion
    }
}
