/*
 * Plays particle effects from prefabs, using one reused instance per prefab parented under this
 * object. Awake stores the single reference in Ref. Requests are queued, and Update handles one
 * per frame.
 */
namespace Orbia
{
    using System.Collections.Generic;
    using UnityEngine;

    public class Effects : MonoBehaviour
    {
        public static Effects Ref { get; private set; }
        private readonly Dictionary<Object, Object> objects = new Dictionary<Object, Object>();
        private readonly Queue<Pair> particleSystemsToPlay = new Queue<Pair>();

        /// <summary>
        /// A null prefab is dropped silently, so callers can pass an unassigned effect field.
        /// </summary>
        public void PlayParticleEffect(ParticleSystem particlePrefab, Vector2 location)
        {
            if (particlePrefab == null)
            {
                return;
            }
            
            particleSystemsToPlay.Enqueue(new Pair() {ps = particlePrefab, location = location});
        }

        private void Awake()
        {
            Ref = this;
        }

        private T GetOrCreate<T>(T prefab)
            where T : Object
        {
            // The dictionary is keyed by prefab, so the same prefab played twice moves and
            // restarts the same instance instead of spawning a second one.
            if (!objects.TryGetValue(prefab, out var instance))
            {
                instance = Instantiate(prefab, transform);
                objects.Add(prefab, instance);
            }

            return instance as T;
        }

        private void Update()
        {
            // Only one request is handled per frame, so a burst of three requests plays over three
            // frames.
            if (particleSystemsToPlay.Count <= 0)
            {
                return;
            }

            var pair = particleSystemsToPlay.Dequeue();
            var ps = GetOrCreate(pair.ps);
            ps.transform.position = pair.location;
            ps.Play();
        }

        private struct Pair
        {
            public ParticleSystem ps;
            public Vector2 location;
        }
    }
}
