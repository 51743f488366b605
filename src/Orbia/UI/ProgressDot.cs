/*
 * A single progress marker whose image colour drifts each frame toward a target: clear when hidden
 * or when the game is not playing, otherwise the normal or reached colour from its Progress.
 * Setting IsReached to true while visible starts a jump coroutine that scales the dot along the
 * Progress curve for about one second. IsActive maps straight to the GameObject's own active flag.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Orbia.UI
{
    public class ProgressDot : MonoBehaviour
    {
        private bool isReached;
        private Image image;

        /// <summary>
        /// Set by Progress right after Instantiate; TargetColor, DeltaTime and Jump all read it.
        /// </summary>
        public Progress Progress { get; set; }

        public bool IsVisible { get; set; }

        public bool IsReached
        {
            get { return isReached; }
            set
            {
                // Every true assignment while visible starts a new jump, even if the dot was
                // already reached.
                if (value && IsVisible)
                {
                    StartCoroutine(Jump());
                }

                isReached = value;
            }
        }

        public bool IsActive
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        Color TargetColor
        {
            get
            {
                // Hidden dots, and all dots while the game is not playing, fade to transparent.
                if (!IsVisible || !GameController.Ref.IsPlaying)
                {
                    return Color.clear;
                }

                return !IsReached ? Progress.NormalColor : Progress.ReachedColor;
            }
        }

        float DeltaTime
        {
            // Largest move of the RGBA vector this frame: TimeOfAnimation 0.5 and deltaTime 0.02
            // give 0.04. When timeScale is 0 it is 1, so the colour snaps to its target.
            get { return Time.timeScale > 0 ? Time.deltaTime / Progress.TimeOfAnimation : 1; }
        }

        void Awake()
        {
            image = GetComponent<Image>();
        }

        void Update()
        {
            image.color = Vector4.MoveTowards(image.color, TargetColor, DeltaTime);
        }

        IEnumerator Jump()
        {
            float time = 0;
            // Runs for about one second of scaled time, sampling the curve by elapsed seconds; the
            // dot keeps the scale from the last sample.
            while (time < 1)
            {
                time += Time.deltaTime;
                transform.localScale = Vector3.one * Progress.GetScaleFactor(time);
                yield return null;
            }
        }
    }
}
