/*
 * Prewarms Pool at scene start: for each prefab it creates counts[i] instances without activating
 * them, deactivates them all so each returns to its stack, then destroys its own object. prefabs
 * and counts are parallel arrays, so counts needs at least as many entries as prefabs.
 */
using System.Collections.Generic;
using Orbia.Utils;
using UnityEngine;

namespace Orbia.Singletons
{
    public class PoolInitializer : MonoBehaviour
    {
        [SerializeField]
        private Component[] prefabs;

        [SerializeField]
        private int[] counts;

        private readonly List<GameObject> gameObjects = new List<GameObject>();

        private void Awake()
        {
            for (int i = 0; i < prefabs.Length; i++)
            {
                PreparePrefabs(prefabs[i], counts[i]);
            }

            // Instances are collected first and deactivated afterwards, so a later GetInstance
            // call in the loop creates a new instance instead of reusing one just returned.
            foreach (GameObject gameObject in gameObjects)
            {
                gameObject.Disable();
            }

            Destroy(gameObject);
        }

        private void PreparePrefabs(Component prefab, int count)
        {
            for (int i = 0; i < count; i++)
            {
                gameObjects.Add(Pool.GetInstance(prefab, false).gameObject);
            }
        }
    }
}
