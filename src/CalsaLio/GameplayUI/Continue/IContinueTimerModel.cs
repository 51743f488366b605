/*
 * Countdown of the continue offer, started at most once per run; the game ends when it runs out.
 */
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.Continue
{
    public interface IContinueTimerModel
    {
        /// <summary>
        /// Raised with true as the countdown starts and with false as it stops or runs out.
        /// </summary>
        event UnityAction<bool> OnTimerStateChanged;

        void Init();
        bool TryStartTimer();
        void StopTimer();
        void ResetTimer();
    }
}
