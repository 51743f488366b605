/*
 * Shows a reference-counted loading window and hides it when the count drops back to zero. A
 * realtime coroutine also hides it after a timeout, even if not every TryShow has been matched by
 * a TryHide. Each TryShow restarts the timer and each Hide resets the count, so the timer and the
 * counter together decide when the window closes.
 */
using System.Collections;
using CalsaLio.Utils;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.AsyncLoader
{
    [UsedImplicitly]
    public class AsyncLoaderModel : IAsyncLoaderModel
    {
        private const float ASYNC_LOADER_DURATION = 3f;
        
        private readonly WindowFactory windowFactory;
        private readonly IWindowModel windowModel;

        private Coroutine hideCor;

        private int count;
        
        /// <summary>
        /// The clamp keeps the counter at zero or above, so extra TryHide calls cannot push it
        /// negative.
        /// </summary>
        private int Count
        {
            get => count;
            set => count = Mathf.Clamp(value, 0, int.MaxValue);
        }
        
        public AsyncLoaderModel(WindowFactory windowFactory, IWindowModel windowModel)
        {
            this.windowFactory = windowFactory;
            this.windowModel = windowModel;
        }
        
        public void TryShow(bool fullFade = false) => TryShow(fullFade, ASYNC_LOADER_DURATION);

        public void TryShow(float customHideDuration) => TryShow(false, customHideDuration);

        /// <summary>
        /// Creates the window on the first request, or on any full-fade request. Example: two
        /// TryShow calls set Count to 2 with one window shown, and two TryHide calls bring it to 0
        /// and hide it. The timer is restarted on every call.
        /// </summary>
        public void TryShow(bool fullFade, float customHideDuration)
        {
            Count++;

            if (Count == 1 || fullFade)
            {
                Show(fullFade);
            }

            StartHideCor(customHideDuration);
        }
        
        /// <summary>
        /// At Count 0 the decrement clamps back to 0, so a surplus call hides the window again.
        /// </summary>
        public void TryHide()
        {
            Count--;

            if (Count == 0)
            {
                Hide();
            }
        }

        /// <summary>
        /// Uses realtime seconds, so the timeout keeps running while Time.timeScale is zero.
        /// </summary>
        private IEnumerator HideCor(float duration)
        {
            yield return new WaitForSecondsRealtime(duration);
            Hide();
        }
        
        /// <summary>
        /// Any window already shown is hidden first, so a full-fade request replaces a lockless
        /// window instead of stacking on top of it.
        /// </summary>
        private void Show(bool fullFade)
        {
            windowModel.Hide<AsyncLoaderWindow>();

            AsyncLoaderWindowConstructor constructor = new AsyncLoaderWindowConstructor(fullFade);
            windowFactory.CreateWindow<AsyncLoaderWindow, AsyncLoaderWindowConstructor>(constructor).Show();
        }
        
        /// <summary>
        /// Stops the timer and zeroes the count, so a timeout also cancels any TryShow calls still
        /// waiting for their TryHide.
        /// </summary>
        private void Hide()
        {
            StopHideCor();
            Count = 0;
            windowModel.Hide<AsyncLoaderWindow>();
        }
        
        private void StartHideCor(float duration)
        {
            StopHideCor();
            hideCor = CoroutineManager.StartCoroutine(HideCor(duration));
        }
        
        private void StopHideCor()
        {
            if (hideCor != null)
            {
                CoroutineManager.StopCoroutine(hideCor);
                hideCor = null;
            }
        }
    }
}
