/*
 * Runs the continue countdown for the duration that ContinueAdConfig sets. Once started it can't start
 * again until ResetTimer (a restart). When it runs out, GameEndSignal ends the game.
 */
using System.Collections;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.Continue
{
    [UsedImplicitly]
    public class ContinueTimerModel : IContinueTimerModel
    {
        [Inject] private IConfigService configService;
        [Inject] private GameEndSignal gameEndSignal;

        private float duration;
        /// <summary>
        /// Stays true after the countdown stops or runs out, so TryStartTimer refuses a second
        /// offer until ResetTimer clears it.
        /// </summary>
        private bool wasStarted;
        /// <summary>
        /// Null whenever no countdown runs, so StopTimer does nothing, and raises no event, when
        /// called twice or after the countdown has ended.
        /// </summary>
        private Coroutine timer;

        public event UnityAction<bool> OnTimerStateChanged;

        /// <summary>
        /// Must run before TryStartTimer, or duration stays 0.
        /// </summary>
        public void Init() => duration = configService.GetConfig<ContinueAdConfig>().TimerDuration;

        public bool TryStartTimer()
        {
            if (wasStarted)
                return false;

            wasStarted = true;
            timer = CoroutineManager.StartCoroutine(Countdown());
            OnTimerStateChanged.Dispatch(true);
            return true;
        }

        public void StopTimer()
        {
            if (timer == null)
                return;

            CoroutineManager.StopCoroutine(timer);
            timer = null;
            OnTimerStateChanged.Dispatch(false);
        }

        public void ResetTimer()
        {
            StopTimer();
            wasStarted = false;
        }

        private IEnumerator Countdown()
        {
            Debug.LogFormat("[Continue] Offer for {0}s", duration);
            // WaitForSeconds counts scaled time, so the countdown halts while the time scale is 0.
            yield return new WaitForSeconds(duration);

            // Cleared before the events so that a StopTimer reached from their listeners returns
            // without a second false event.
            timer = null;
            OnTimerStateChanged.Dispatch(false);
            gameEndSignal.Dispatch();
        }
    }
}
