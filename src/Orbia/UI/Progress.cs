/*
 * Keeps a row of ProgressDot objects, one per planet of the current galaxy, in step with map and
 * game events subscribed in Start. When a planet is reached, the row is refreshed and then either
 * the dot for that planet is marked reached or, at a checkpoint, every dot is cleared. Pausing or
 * losing hides the dots, and unpausing or continuing shows them again. Dots read their colours,
 * animation time and jump curve back from this component.
 */
using System.Collections.Generic;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;
using UnityEngine.Events;

namespace Orbia.UI
{
    public class Progress : GameBehaviour
    {
        [SerializeField] ProgressDot _dotPrefab;
        /// <summary>
        /// White halved, so alpha is 0.5 as well as each colour channel.
        /// </summary>
        [SerializeField] Color _normalColor = Color.white / 2f;
        [SerializeField] Color _reachedColor = Color.white;
        [SerializeField] AnimationCurve _scaleCurve = new AnimationCurve();
        [SerializeField] float _timeOfAnimation = 0.5f;

        /// <summary>
        /// Dots are created as needed and kept; surplus ones are deactivated instead of destroyed.
        /// </summary>
        private readonly List<ProgressDot> progressDots = new List<ProgressDot>();

        public Color NormalColor
        {
            get { return _normalColor; }
        }

        public Color ReachedColor
        {
            get { return _reachedColor; }
        }

        public float TimeOfAnimation
        {
            get { return _timeOfAnimation; }
        }

        /// <summary>
        /// Scale for the jump animation; ProgressDot.Jump samples it with elapsed seconds from 0 to
        /// about 1.
        /// </summary>
        public float GetScaleFactor(float t)
        {
            return _scaleCurve.Evaluate(t);
        }

        protected override void Start()
        {
            base.Start();
            MapController.PlanetReached += OnPlanetReached;

            GameController.GamePaused += OnPause;
            // Losing is handled like pausing: the dots fade out.
            GameController.GameLost += OnPause;

            GameController.GameUnpaused += OnUnpause;
            // Continuing after a loss shows the dots again, like unpausing.
            GameController.GameContinued += OnUnpause;

            GameController.GameStarted += OnGameStart;
        }

        private void OnPlanetReached()
        {
            // Refreshing first makes sure the list covers the current galaxy before it is indexed.
            Refresh();

            Slot currentSlot = MapController.CurrentSlot;

            // At a checkpoint every dot is cleared, then the row is refreshed again.
            if (currentSlot.IsCheckpoint)
            {
                SetReached(false);
                Refresh();
            }
            else
            {
                // PlanetIndex start from 1
                int index = currentSlot.PlanetIndex - 1;

                // PlanetIndex 3 marks progressDots[2]; the dot jumps if it is visible.
                progressDots[index].IsReached = true;
            }
        }

        private void OnGameStart()
        {
            Refresh();
        }

        private void OnPause()
        {
            SetAllVisible(false);
        }

        private void OnUnpause()
        {
            SetAllVisible(true);
        }

        private void Refresh()
        {
            // Adds dots until there are as many as planets in the galaxy.
            while (MapController.CurrentGalaxyPlanetCount > progressDots.Count)
            {
                CreateAndAddDot();
            }

            SetAllVisible(true);

            // Dots beyond the planet count are deactivated: with 5 dots and 3 planets, indices 3
            // and 4 are turned off.
            for (int i = 0; i < progressDots.Count; i++)
            {
                progressDots[i].IsActive = i < MapController.CurrentGalaxyPlanetCount;
            }
        }

        private void SetAllVisible(bool visible)
        {
            foreach (var progressDot in progressDots)
            {
                progressDot.IsVisible = visible;
            }
        }

        private void SetReached(bool reached)
        {
            foreach (var progressDot in progressDots)
            {
                progressDot.IsReached = reached;
            }
        }

        private ProgressDot CreateAndAddDot()
        {
            var dot = Instantiate(_dotPrefab, transform);
            progressDots.Add(dot);
            // Gives the dot its link back here for colours and timing.
            dot.Progress = this;
            return dot;
        }
    }
}
