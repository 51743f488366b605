/*
 * Handles an enemy's death and its reuse through enable and disable. Kill runs once per life. It
 * turns off the collider, and if the object is active it stops the looping particles, optionally
 * flies the enemy off and shrinks it, asks Effects for the death effect, and disables the object
 * after a delay. It then fires EnemyKilled and drops all subscribers. OnEnable restores the
 * collider, scale, scaling behaviours, trail and flags, so a disabled enemy can be reused.
 */
namespace Orbia
{
    using System.Collections;
    using Utils;
    using UnityEngine;
    using UnityEngine.Events;

    public class Enemy : MonoBehaviour
    {
        [SerializeField] private ParticleSystem _deathEffect;
        [SerializeField] private float _destroyScaleDownDuration;

        [SerializeField] private float _destroyDelay = 5;
        [SerializeField] private bool _diesOnCollision = true;
        [SerializeField] private bool _diesOnPlanetReached = true;
        [SerializeField] private float _escapeSpeed = 5;

        private float pathPercent;
        private Vector2 lastPosition;
        private Collider2D collider;
        private ParticleSystem particles;
        private Vector3 initialScale;
        private TrailRenderer trail;
        private ScalingBehaviour[] scalingBehaviours;

        public bool IsKilled { get; private set; }
        public float PathPercent
        {
            get => pathPercent;
            // Mathf.Repeat keeps the value in [0,1), so 1.25 becomes 0.25 and -0.25 becomes 0.75.
            set => pathPercent = Mathf.Repeat(value, 1);
        }

        public Vector2 Position
        {
            get => CatchedTransform.position;
            set
            {
                // The previous position is recorded on each set, and StartEscaping uses it as the
                // direction of travel.
                lastPosition = CatchedTransform.position;
                CatchedTransform.position = value;
            }
        }
        private Transform CatchedTransform { get; set; }

        /// <summary>
        /// Starting with an empty delegate lets Kill invoke the event with no subscriber check.
        /// </summary>
        public event System.Action EnemyKilled = () => { };

        public void PlanetReached()
        {
            if (_diesOnPlanetReached)
            {
                Kill();
            }
        }

        public void CollideWithPlayer()
        {
            if (_diesOnCollision)
            {
                Kill();
            }
        }

        public void ForceKill()
        {
            Kill();
        }

        private void Kill()
        {
            if (IsKilled)
            {
                return;
            }

            IsKilled = true;
            collider.enabled = false;

            // StartCoroutine cannot run on an inactive object, so an inactive enemy only gets its
            // flags and collider changed.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            if (particles)
            {
                particles.Stop();
            }

            if (_escapeSpeed > 0)
            {
                StartCoroutine(StartEscaping());
            }

            if (_destroyScaleDownDuration > 0)
            {
                StartCoroutine(StartScalingDown());
            }

            Effects.Ref.PlayParticleEffect(_deathEffect, Position);
            StartCoroutine(DisableAfter(_destroyDelay));
            EnemyKilled();
            // Subscribers are dropped after they fire, so handlers attached during this life are
            // not called again after reuse.
            EnemyKilled = () => { };
        }

        private void Awake()
        {
            CatchedTransform = transform;
            initialScale = CatchedTransform.localScale;
            collider = GetComponent<Collider2D>();
            // Particles and trail may be absent, which is why every later use checks them first.
            particles = GetComponentInChildren<ParticleSystem>();
            trail = GetComponentInChildren<TrailRenderer>();
            scalingBehaviours = GetComponentsInChildren<ScalingBehaviour>();
        }

        private void OnEnable()
        {
            if (particles)
            {
                particles.Play();
            }

            if (trail)
            {
                trail.Clear();
            }

            collider.enabled = true;
            IsKilled = false;
            CatchedTransform.localScale = initialScale;
            // Turns back on the scaling behaviours that StartScalingDown disabled during the last
            // death.
            foreach (var s in scalingBehaviours)
            {
                s.enabled = true;
            }
        }

        private void OnDisable()
        {
            StopAllCoroutines();
            IsKilled = false;
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            Player.Ref.CollidedWithEnemy(other, this);
        }

        private IEnumerator StartEscaping()
        {
            // The direction comes from the last position change; if the enemy never moved it is
            // zero and the enemy stays in place.
            var direction = (Position - lastPosition).normalized;

            // Runs until the object is disabled, when OnDisable stops all coroutines.
            while (true)
            {
                transform.Translate(direction * _escapeSpeed * Time.deltaTime);
                yield return null;
            }
        }

        private IEnumerator StartScalingDown()
        {
            foreach (var behaviour in scalingBehaviours)
            {
                behaviour.enabled = false;
            }

            var waiting = new WaitForEndOfFrame();
            var scale = CatchedTransform.localScale;
            float time = 0;

            while (time < _destroyScaleDownDuration)
            {
                time += Time.deltaTime;
                // The scale falls linearly from its value at death; with a duration of 0.5 it is
                // half at 0.25 s, and Lerp clamps to zero past the end.
                CatchedTransform.localScale = Vector3.Lerp(scale, Vector3.zero, time / _destroyScaleDownDuration);
                yield return waiting;
            }
        }

        private IEnumerator DisableAfter(float delay)
        {
            yield return new WaitForSeconds(delay);
            gameObject.Disable();
        }
    }
}
