/*
 * Fades a set of UI graphics in when the object is enabled, plays its Animation by hand in
 * unscaled time, and on Hide fades the graphics out and deactivates the object. OnEnable resets
 * every graphic to full alpha and calls Show, which sets isActive and starts a DOTween fade-in
 * whose completion starts the PlayAnimationUnscaled coroutine. Hide clears isActive, which ends
 * that coroutine's loop, then fades to zero before Deactivate runs. Each Fade call completes and
 * kills the previous sequence before building a new one.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Orbia.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Orbia.Tutorial
{
    /// <summary>
    /// The Animation is fetched in Awake and advanced frame by frame in PlayAnimationUnscaled.
    /// </summary>
    [RequireComponent(typeof(Animation))]
    public class TutorialBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Graphics that fade together; their alpha goes back to 1 on every enable.
        /// </summary>
        [SerializeField] private List<MaskableGraphic> tutorialComponents;

        [SerializeField] private float fadeTime = 0.5f;
        /// <summary>
        /// True from Show until Hide; clearing it ends the unscaled animation loop.
        /// </summary>
        bool isActive;
        Animation anim;
        Sequence fadeSequence;


        /// <summary>
        /// Fades out and then deactivates the object; the animation loop stops on its next frame
        /// because isActive is false.
        /// </summary>
        public void Hide()
        {
            isActive = false;
            FadeOut();
        }

        void Awake()
        {
            anim = GetComponent<Animation>();
            // Without an Animation the object turns itself off.
            if (anim == null)
            {
                gameObject.SetActive(false);
            }
        }

        void OnEnable()
        {
            // Alpha must be 1 first, because the fade-in tweens from 0 up to each graphic's
            // current alpha, and an earlier fade-out left it at 0.
            ResetGraphicAlpha();
            Show();
        }


        void ResetGraphicAlpha()
        {
            tutorialComponents.ForEach(graphics => { graphics.color = new Color(graphics.color.r, graphics.color.g, graphics.color.b, 1); });
        }

        void Show()
        {
            isActive = true;
            FadeIn();
        }

        void FadeIn()
        {
            // Once the fade-in completes, the animation starts.
            Fade(true, Play);
        }

        void FadeOut()
        {
            Fade(false, Deactivate);
        }

         void Fade(bool fadeIn, TweenCallback onComplete = null)
        {
            // Kill(true) completes the running fade before discarding it, so two sequences do not
            // drive the same graphics at once.
            fadeSequence.Kill(true);
            // SetUpdate(true) makes the fade ignore Time.timeScale, so it still runs when
            // timeScale is 0.
            fadeSequence = DOTween.Sequence().SetUpdate(true);

            if (fadeIn)
            {
                // From() tweens each graphic from alpha 0 to its current alpha; Join runs all the
                // fades in parallel.
                tutorialComponents.ForEach(graphics =>
                    fadeSequence.Join(graphics.DOFade(0, fadeTime).From()));
            }
            else
            {
                tutorialComponents.ForEach(graphics => fadeSequence.Join(graphics.DOFade(0, fadeTime)));
            }

            fadeSequence.OnComplete(onComplete);
            fadeSequence.Play();
        }

        void Deactivate()
        {
            gameObject.SetActive(false);
        }


        void Play()
        {
            StartCoroutine(PlayAnimationUnscaled());
        }

        /// <summary>
        /// Drives normalizedTime from unscaled time, so the clip advances even when timeScale is 0.
        /// </summary>
        IEnumerator PlayAnimationUnscaled()
        {
            anim.Play();
            float currentTime = 0;
            var clipLength = anim.clip.length;
            var animationState = anim[anim.clip.name];
            while (anim.isPlaying && isActive)
            {
                // Time grows by the unscaled delta and is capped at the clip length; for a 2 s
                // clip with 0.5 s frames, step runs 0.25, 0.5, 0.75, 1.
                currentTime = Mathf.Min(clipLength, currentTime + Time.unscaledDeltaTime);


                var step = currentTime / clipLength;

                animationState.normalizedTime = step;

                // A looping clip restarts from 0 after reaching its end; other clips stay at the
                // end until the Animation stops playing.
                if (currentTime >= clipLength && animationState.wrapMode == WrapMode.Loop)
                {
                    currentTime = 0;
                }

                yield return new WaitForEndOfFrame();
            }

            anim.Stop();
        }
    }
}
