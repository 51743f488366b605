/*
 * Config asset for the continue offer: an enable switch, the shortest game (in seconds) that earns the
 * offer, and how long (in seconds) the offer stays before the game ends.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.Continue
{
    [CreateAssetMenu(fileName = "ContinueAdConfig", menuName = "CalsaLio/GameplayUI/ContinueAdConfig")]
    public class ContinueAdConfig : AbstractConfig
    {
        [SerializeField] private bool isAdEnabled = true;
        [SerializeField] private float buttonMinGameplayTime = 10f;
        [SerializeField] private float timerDuration = 5f;

        public bool IsAdEnabled => isAdEnabled;
        public float ButtonMinGameplayTime => buttonMinGameplayTime;
        public float TimerDuration => timerDuration;
    }
}
