/*
 * Fades the loader's CanvasGroup in and out over 0.2 seconds. SetUpdate(true) makes the DOTween
 * tweens ignore Time.timeScale, so the fade still runs while the game is paused. Each method
 * returns the duration so the caller knows how long the animation lasts.
 */
using DG.Tweening;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.AsyncLoader
{
    public class AsyncLoaderWindowAnimation : IWindowAnimation
    {
        private const float FADE_DURATION = 0.2f;

        private readonly CanvasGroup canvasGroup;

        public AsyncLoaderWindowAnimation(CanvasGroup canvasGroup)
        {
            this.canvasGroup = canvasGroup;
        }
        
        public float Show()
        {
            canvasGroup.DOFade(1, FADE_DURATION).SetUpdate(true);
            return FADE_DURATION;
        }

        public float Hide()
        {
            canvasGroup.DOFade(0, FADE_DURATION).SetUpdate(true);
            return FADE_DURATION;
        }
    }
}
