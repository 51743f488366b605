/*
 * A map planet that owns the orbits created through CreateOrbit and updates them each physics
 * step. When disabled, it empties the orbit stack and force-kills their enemies. On enable it
 * takes its colour and sprite from the galaxy visuals, unless it is a checkpoint. PlanetReached
 * notifies its orbits, clears its particles and reports the galaxy index to HApi as the current
 * stage.
 */
using System;
using System.Collections.Generic;
using CalsaLio.API;
using Orbia.Configs;
using UnityEngine;

namespace Orbia
{
    public class Slot : MonoBehaviour
    {
        #region Serialized Fields

        [SerializeField]
        private ParticleSystem _reachEffectPrefab;

        #endregion

        #region Private Fields

        private ParticleSystem particles;
        private SpriteRenderer renderer;

        private Transform catchedTransform;
        private bool isTransformCatched;

        private readonly Stack<Orbit> orbits = new Stack<Orbit>();

        #endregion

        #region Properties

        public bool NextPlanetSign { get; set; }

        public int PlanetIndex { get; set; }

        public int GalaxyIndex { get; set; }

        public int GalaxyNumber => GalaxyIndex + 1;

        /// <summary>
        /// Score per planet equals the one-based galaxy number; for example, GalaxyIndex 0 gives 1
        /// point before the combo multiplier.
        /// </summary>
        public int ScoreGain => GalaxyNumber;

        /// <summary>
        /// The first planet of a galaxy; Player reports reaching it as a galaxy reached instead of
        /// a planet reached.
        /// </summary>
        public bool IsCheckpoint => PlanetIndex == 0;

        /// <summary>
        /// The transform is cached on first access, so this works even before Awake.
        /// </summary>
        public Transform CatchedTransform => isTransformCatched ? catchedTransform : CatchTransform();

        public Vector3 Position
        {
            get => CatchedTransform.position;
            set => CatchedTransform.position = value;
        }

        #endregion

        #region Public Interface

        public void PlayParticles()
        {
            Effects.Ref.PlayParticleEffect(_reachEffectPrefab, Position);
        }

        public void PlanetReached() // called at reach
        {
            foreach (Orbit orbit in orbits)
            {
                orbit.PlanetReached();
            }

            particles.Clear();
            particles.Stop();

            // An exception from the stage report is logged, and the rest of the reach handling
            // still runs.
            try
            {
                HApi.Gameplay.SetCurrentStage(GalaxyIndex);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        public Orbit CreateOrbit(OrbitPath orbitPath)
        {
            var orbit = new Orbit(this, orbitPath);
            orbits.Push(orbit);

            return orbit;
        }

        #endregion

        #region Private Interface

        private void Awake()
        {
            particles = GetComponentInChildren<ParticleSystem>();
            renderer = GetComponentInChildren<SpriteRenderer>();
        }

        private void OnEnable()
        {
            // Checkpoints keep the look they already have; other planets take the look at
            // GalaxyNumber - 1, which is GalaxyIndex.
            if (IsCheckpoint)
            {
                return;
            }

            var look = CommonConfig<GalaxiesVisuals>.Ref.GetGalaxyLook(GalaxyNumber - 1);

            renderer.color = look.PlanetColor;
            renderer.sprite = look.PlanetSprite;
        }

        private void OnDisable()
        {
            // Pops every orbit, so a reused slot starts with none, and each popped orbit's enemies
            // are force-killed.
            while (orbits.Count > 0)
            {
                orbits.Pop().ForceKillEnemies();
            }
        }

        private void FixedUpdate()
        {
            foreach (Orbit orbit in orbits)
            {
                orbit.Update();
            }
        }

        private Transform CatchTransform()
        {
            isTransformCatched = true;
            return catchedTransform = transform;
        }

        #endregion
    }
}
