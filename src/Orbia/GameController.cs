/*
 * Runs one game session. A first touch starts it, and score, planet and galaxy progress build up
 * during play. A loss is reported to HApi after a delay, with lifetime totals folded into a custom
 * save, and a continue resets the per-run counters. Start subscribes to HApi events and works out
 * how many galaxies a rewarded ad skips, from a weighted blend of the average and best galaxy; a
 * watched ad starts the game in skipping mode with a faster time scale and an animated score until
 * GalaxyReached passes that target. InputManager turns mouse presses inside the safe area and off
 * the UI into touch begin and end events.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using CalsaLio.API;
using Orbia.Configs;
using Orbia.Tutorial;
using Orbia.UI;

namespace Orbia
{
    /// <summary>
    /// Awake stores each instance in the static Ref, so other components reach the last awakened
    /// controller through it.
    /// </summary>
    public class GameController : MonoBehaviour
    {
        public const string SKINS_CATEGORY = "skins";
        /// <summary>
        /// PlayerPrefs key holding immortality as 1 or 0, so the flag persists between launches.
        /// </summary>
        private const string IS_PLAYER_IMMORTAL_PREF = "GameController/IsPlayerImmortal";
        /// <summary>
        /// Skin ID that GetCurrentSkin returns when the economy lookup throws.
        /// </summary>
        private const string SKIN_DEFAULT = "classic";
        private const int TARGET_FRAME_RATE = 60;


        /// <summary>
        /// Seconds between LoseGame and the delayed LoseGameOnHapi report.
        /// </summary>
        [SerializeField] private float _loseGameDelay = 1f;
        /// <summary>
        /// Duration passed to the coroutine that counts the score up to the skip bonus.
        /// </summary>
        [SerializeField] private float skippingLevelsDuration = 2f;


        private int gamesPlayed;
        private int currentScore;
        private int bestScore;
        private int planetsFinished;
        private int galaxiesFinished;
        /// <summary>
        /// The part of galaxiesFinished already added to LifetimeGalaxies, so a later loss after a
        /// continue adds only new galaxies.
        /// </summary>
        private int galaxiesCounted;
        /// <summary>
        /// Score earned since the last continue; ContinueGame resets it and LoseGameOnHapi adds it
        /// to the lifetime score.
        /// </summary>
        private int scoreGathered;
        private bool isBestScoreBeaten;
        private bool isAverageBeaten;
        private SaveGame saveGame;
        private TutorialBehaviour tutorialBehaviour;
        /// <summary>
        /// Counts losses scoring above 10; its parity decides whether PlayInterstitialAd shows an
        /// ad.
        /// </summary>
        private int lossesOverTenScore;


        public static GameController Ref { get; private set; }

        public static bool IsPlayerImmortal
        {
            // Any positive stored value reads as true; a missing key defaults to 0, which is
            // false.
            get { return PlayerPrefs.GetInt(IS_PLAYER_IMMORTAL_PREF, 0) > 0; }
            set { PlayerPrefs.SetInt(IS_PLAYER_IMMORTAL_PREF, value ? 1 : 0); }
        }

        public int GalaxiesToSkip { get; private set; }

        public bool IsSkippingLevels { get; private set; }

        public bool IsGameStarted { get; private set; }

        public bool IsPaused { get; private set; }

        public bool IsLost { get; private set; }

        public bool IsPlaying => IsGameStarted && (!IsPaused && !IsLost);

        public int AverageScore
        {
            // Integer division truncates, e.g. 1234 lifetime points over 10 games gives 123;
            // before Start loads the save every field is 0.
            get { return saveGame.LifetimeScore / GamesPlayed; }
        }

        public int AveragePlanets
        {
            get { return saveGame.LifetimePlanets / GamesPlayed; }
        }

        public int AverageGalaxies
        {
            get { return saveGame.LifetimeGalaxies / GamesPlayed; }
        }

        public int BestGalaxy
        {
            get { return saveGame.LifetimeBestGalaxy; }
        }

        private int GamesPlayed
        {
            // Clamped to at least 1 so the averages never divide by zero when no games are
            // recorded.
            get { return gamesPlayed <= 0 ? 1 : gamesPlayed; }
        }

        private float TimeScale
        {
            get
            {
                // Works as a selector: paused gives 0, otherwise 1 when not skipping and
                // SkippingTimeScale when skipping; e.g. skipping with a config value of 4 gives 1
                // * ((1 - 1) + 4 * 1) = 4.
                return (1f - (IsPaused ? 1f : 0f)) *
                       ((1f - (IsSkippingLevels ? 1f : 0f)) + CustomAdsConfig.Ref.SkippingTimeScale *
                        (IsSkippingLevels ? 1f : 0f));
            }
        }


        /// <summary>
        /// Each event starts with an empty handler so it can be raised without a null check when
        /// nothing subscribes.
        /// </summary>
        public event Action GameStarted = () => { };

        public event Action GameLost = () => { };

        public event Action GameContinued = () => { };

        public event Action GamePaused = () => { };

        public event Action GameUnpaused = () => { };

        public event Action<CustomizationID> CustomizationItemActivated = _ => { };


        /// <summary>
        /// Marks the run lost and raises GameLost at once, but saving and the HApi loss report wait
        /// _loseGameDelay seconds through Invoke; only the best galaxy is updated here.
        /// </summary>
        public void LoseGame()
        {
            if (currentScore > 10)
            {
                lossesOverTenScore++;
            }

            IsLost = true;
            saveGame.LifetimeBestGalaxy = Mathf.Max(saveGame.LifetimeBestGalaxy, galaxiesFinished);
            GameLost();

            Invoke(nameof(LoseGameOnHapi), _loseGameDelay);
        }

        public void PlayInterstitialAd()
        {
            // Shows an ad only when the count is even, so 0 or 2 qualifying losses show one and 1
            // or 3 do not.
            if (lossesOverTenScore % 2 == 0)
            {
                SdkMgr.instance.ShowAd(AdType.Interstitial, string.Empty);
            }
        }

        public void IncrementScore(int amount = 1)
        {
            // While skipping, the coroutine drives the score through SetScore, so normal
            // increments are dropped.
            if (IsSkippingLevels)
            {
                return;
            }

            SetScore(currentScore + amount);
        }

        public void PlanetReached()
        {
            planetsFinished++;

            AudioManager.Ref.PlaySound(AudioManager.Sound.Planet);
        }

        public void GalaxyReached()
        {
            // Takes the map's current galaxy index instead of counting up, and skipping ends once
            // that index reaches GalaxiesToSkip.
            galaxiesFinished = MapController.Ref.CurrentSlot.GalaxyIndex;

            AudioManager.Ref.PlaySound(AudioManager.Sound.Checkpoint);

            if (IsSkippingLevels && galaxiesFinished >= GalaxiesToSkip)
            {
                OnSkippingLevelsFinished();
            }
        }

        public string GetCurrentSkin()
        {
            // Any exception from the economy service is written to Console and the default skin is
            // returned.
            try
            {
                return HApi.Economy.GetActiveCustomizationItemID(SKINS_CATEGORY);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);

                return SKIN_DEFAULT;
            }
        }


        private void Awake()
        {
            // Set in Awake so the reference exists before other components use it in Start.
            Ref = this;

            Application.targetFrameRate = TARGET_FRAME_RATE;

            Singletons.Pool.DisableAllInstances();
        }

        private void Start()
        {
            Time.timeScale = 1f;

            tutorialBehaviour = FindObjectOfType<TutorialBehaviour>();

            // Any valid touch starts the game; StartGame unsubscribes this handler so later
            // touches do nothing here.
            InputManager.SubscribeToTouchBegin(OnTouchBegin);

            try
            {
                HApi.Gameplay.OnGameContinue += OnGameContinue;
                HApi.Gameplay.OnGamePause += OnGamePaused;
                HApi.Economy.OnCustomizationItemActivated += OnCustomizationItemActivated;
                HApi.Development.AddCustomDevAction("Toggle godmode", TogglePlayerImmortality);
                HApi.Development.AddCustomDevAction("ForceSkipLevels", ForceSkipLevels);

                // The save and play count must load before the blend below, because
                // AverageGalaxies reads both.
                saveGame = HApi.Gameplay.GetCustomSave<SaveGame>();
                gamesPlayed = HApi.Utils.GetGamesPlayedCount();

                float[] stats = {AverageGalaxies, saveGame.LifetimeBestGalaxy};
                float[] wages =
                {
                    CustomAdsConfig.Ref.AverageGalaxyWage,
                    CustomAdsConfig.Ref.BestGalaxyWage
                };
                // Weighted mean of the two stats, e.g. average 4 and best 10 with wages 1 and 1
                // gives (4 + 10) / 2 = 7; it is floored and kept at least 1.
                float completedWagesSum = stats.Select((t, i) => t * wages[i]).Sum();
                GalaxiesToSkip = Mathf.Max(1, Mathf.FloorToInt(completedWagesSum / wages.Sum()));

                TryShowSkipGalaxiesButton();
            }
            catch (Exception exception)
            {
                // A throw anywhere above skips the remaining steps, so GalaxiesToSkip stays 0 if
                // the failure comes before it is set.
                Debug.LogWarning(exception);
            }
        }

        private void Update()
        {
            Time.timeScale = TimeScale;
        }

        private void OnDestroy()
        {
            try
            {
                // The button may already be destroyed during teardown, hence the null check before
                // removing the click handler added in TryShowSkipGalaxiesButton.
                SkipGalaxiesButton skipGalaxiesButton = SkipGalaxiesButton.Ref;
                if (skipGalaxiesButton != null)
                {
                    skipGalaxiesButton.OnClick -= ShowSkipGalaxiesAd;
                }

                HApi.Gameplay.OnGameContinue -= OnGameContinue;
                HApi.Gameplay.OnGamePause -= OnGamePaused;
                HApi.Economy.OnCustomizationItemActivated -= OnCustomizationItemActivated;
                HApi.Development.RemoveCustomDevAction("Toggle godmode");
            }
            catch (Exception exception)
            {
                Debug.LogWarning(exception);
            }
        }


        private void LoseGameOnHapi()
        {
            try
            {
                // Adds only galaxies not counted in an earlier loss, e.g. losing at galaxy 3,
                // continuing, then losing at 5 adds 3 and then 2; planets and score are
                // per-continue counters, so they are added whole.
                saveGame.LifetimeGalaxies += galaxiesFinished - galaxiesCounted;
                galaxiesCounted = galaxiesFinished;
                saveGame.LifetimePlanets += planetsFinished;
                saveGame.LifetimeScore += scoreGathered;
                // The save is written before the loss is reported to HApi.
                HApi.Gameplay.SetCustomSave(saveGame);
                HApi.Gameplay.LoseGame();
            }
            catch (Exception exception)
            {
                Debug.LogWarning(exception);
            }
        }

        private void SetScore(int score)
        {
            // Adds the change rather than the absolute score, so scoreGathered only counts points
            // since the last continue.
            scoreGathered += score - currentScore;
            currentScore = score;

            // The best-score popup wins over the average popup, and at most one shows per call; a
            // bestScore of 0 (no history) never triggers it, and each flag is only ever set here.
            if (!isBestScoreBeaten && 0 < bestScore && bestScore < currentScore)
            {
                Popups.ShowPopup("新纪录", GetScoreLabelPosition(), Popups.PopupType.HighScore);
                isBestScoreBeaten = true;
                AudioManager.Ref.PlaySound(AudioManager.Sound.HighScore);
            }
            else if (!isAverageBeaten && 0 < AverageScore && AverageScore < currentScore)
            {
                // Reached only when the best-score branch did not fire; AverageScore above 0 keeps
                // players with no history from seeing it.
                Popups.ShowPopup("超过平均线", GetScoreLabelPosition(), Popups.PopupType.AverageScore);
                isAverageBeaten = true;
                AudioManager.Ref.PlaySound(AudioManager.Sound.AverageScore);
            }

            try
            {
                // HApi receives the absolute score, not the change.
                HApi.Gameplay.SetCurrentScore(score);
            }
            catch (Exception exception)
            {
                Debug.LogWarning(exception);
            }
        }

        private void OnCustomizationItemActivated(CustomizationID customizationId)
        {
            CustomizationItemActivated(customizationId);
        }


        private void OnTouchBegin()
        {
            StartGame();
        }

        private void OnGameContinue()
        {
            ContinueGame();
        }

        private void OnGamePaused(bool paused)
        {
            // The flag feeds TimeScale, so the next Update sets Time.timeScale to 0 while paused.
            IsPaused = paused;

            if (paused)
            {
                GamePaused();
            }
            else
            {
                GameUnpaused();
            }
        }


        private void StartGame()
        {
            // StartGame is reached from the first touch and from a watched skip ad, and a second
            // call returns here.
            if (IsGameStarted)
            {
                return;
            }

            InputManager.UnsubscribeToTouchBegin(OnTouchBegin);

            IsGameStarted = true;

            GameStarted();

            tutorialBehaviour.Hide();

            try
            {
                // The forced-skip dev action only applies before play begins, so it is removed
                // once the game starts.
                HApi.Development.RemoveCustomDevAction("ForceSkipLevels");
                HApi.Gameplay.StartGame();
                HApi.Gameplay.SetCurrentStage(0);
                bestScore = HApi.Gameplay.GetBestScore();

                if (SkipGalaxiesButton.Ref)
                {
                    SkipGalaxiesButton.Ref.Hide();
                }
            }
            catch (Exception exception)
            {
                Debug.LogWarning(exception);
            }
        }

        private void ContinueGame()
        {
            // Clears the per-run counters but keeps currentScore and galaxiesFinished, so a
            // continued run keeps its score and position.
            planetsFinished = scoreGathered = 0;
            IsLost = false;
            GameContinued();

            try
            {
                HApi.Gameplay.StartGame();
            }
            catch (Exception exception)
            {
                Debug.LogWarning(exception);
            }
        }

        private Vector2 GetScoreLabelPosition()
        {
            // Popups appear midway between the player's current and next slot.
            Player player = Player.Ref;
            Vector3 start = player.CurrentSlot.Position;
            Vector3 end = player.NextSlot.Position;

            return (end + start) / 2f;
        }


        private static void TogglePlayerImmortality()
        {
            IsPlayerImmortal = !IsPlayerImmortal;
        }

        private void ForceSkipLevels()
        {
            // Dev action: sets a fixed 50 galaxies and acts as if the reward ad succeeded.
            GalaxiesToSkip = 50;
            OnSkipLevelAdWatched(true);
        }


        private bool ShouldSkipGalaxiesAdBeAvailable()
        {
            // All three must hold: enough games played, a high enough average galaxy from config,
            // and a rewarded ad ready.
            return
                gamesPlayed >= CustomAdsConfig.Ref.MinGamesToPlayToSkipGalaxies &&
                AverageGalaxies >= CustomAdsConfig.Ref.MinAverageGalaxies &&
                HApi.Utils.IsCustomRewardAdReady();
        }

        private bool TryShowSkipGalaxiesButton()
        {
            SkipGalaxiesButton skipGalaxiesButton = SkipGalaxiesButton.Ref;

            if (ShouldSkipGalaxiesAdBeAvailable() && skipGalaxiesButton)
            {
                SendAnalyticsButton("avg_score_start_show");
                skipGalaxiesButton.Show(GalaxiesToSkip);
                // OnDestroy removes this handler.
                skipGalaxiesButton.OnClick += ShowSkipGalaxiesAd;

                return true;
            }

            return false;
        }

        private void ShowSkipGalaxiesAd()
        {
            // HApi calls OnSkipLevelAdWatched with whether the ad was watched.
            HApi.Utils.ShowCustomRewardAd(OnSkipLevelAdWatched);

            SendAnalyticsButton("avg_score_start_clicked");
        }

        private void OnSkipLevelAdWatched(bool success)
        {
            // Set before StartGame so TimeScale speeds up and IncrementScore ignores normal points
            // during the skip.
            IsSkippingLevels = success;

            if (success)
            {
                StartGame();
                StartCoroutine(AnimateScoringWhileSkippingLevels(CalcSkippingLevelsScore(), skippingLevelsDuration));
            }
            else
            {
                Popups.ShowPopup("广告播放失败", GetScoreLabelPosition(), Popups.PopupType.AverageScore);
            }
        }

        private void OnSkippingLevelsFinished()
        {
            IsSkippingLevels = false;

            SendAnalyticsButtonWithScore("avg_score_start_finished");
        }

        private void SendAnalyticsButton(string actionName)
        {
            HApi.Utils.SendAnalyticsEvent(
                actionName,
                new AnalyticsParamData("st1", "bonus")
            );
        }

        private void SendAnalyticsButtonWithScore(string actionName)
        {
            string args = $"{{start_score = {currentScore}, start_stage = {galaxiesFinished}}}";
            HApi.Utils.SendAnalyticsEvent(
                actionName,
                new AnalyticsParamData("st1", "bonus"),
                new AnalyticsParamData("args", args)
            );
        }

        /// <summary>
        /// Galaxy i adds (i + 1) * (PlanetCount + 1); e.g. two galaxies with 3 and 4 planets give 1
        /// * 4 + 2 * 5 = 14.
        /// </summary>
        private int CalcSkippingLevelsScore()
        {
            int score = 0;

            for (int galaxyIndex = 0; galaxyIndex < GalaxiesToSkip; galaxyIndex++)
            {
                GalaxiesConfig.GalaxySetting setting = GalaxiesConfig.Ref.GetConfig(galaxyIndex);
                score += (galaxyIndex + 1) * (setting.PlanetCount + 1);
            }

            return score;
        }

        private IEnumerator AnimateScoringWhileSkippingLevels(int score, float duration)
        {
            // Time.deltaTime scales with the raised time scale while skipping, so the count-up
            // finishes sooner in real time than duration suggests.
            float elapsed = 0;

            while (elapsed < duration)
            {
                elapsed += Time.deltaTime;

                // Mathf.Lerp clamps its fraction to 1, so the last frame sets exactly the target;
                // since SetScore adds the change, scoreGathered ends up holding the whole bonus.
                SetScore(Mathf.RoundToInt(Mathf.Lerp(0, score, elapsed / duration)));

                yield return null;
            }
        }


        /// <summary>
        /// Serializable so HApi can store it as the custom save; the fields are changed in place
        /// and written back through SetCustomSave in LoseGameOnHapi.
        /// </summary>
        [Serializable]
        private struct SaveGame
        {
            public int LifetimeGalaxies;
            public int LifetimePlanets;
            public int LifetimeScore;
            public int LifetimeBestGalaxy;
        }
    }

    /// <summary>
    /// Static subscribe methods go through Ref, so they need this component's Awake to have run
    /// first.
    /// </summary>
    public class InputManager : MonoBehaviour
    {
        /// <summary>
        /// One shared list, cleared and refilled by each IsMouseOverUi query.
        /// </summary>
        private static readonly System.Collections.Generic.List<RaycastResult> raycastResults =
            new System.Collections.Generic.List<RaycastResult>();

        private bool isTouchActive;

        private event Action TouchBegin = () => { };
        private event Action TouchEnd = () => { };


        public static void SubscribeToTouchBegin(Action callback)
        {
            Ref.TouchBegin += callback;
        }

        public static void UnsubscribeToTouchBegin(Action callback)
        {
            Ref.TouchBegin -= callback;
        }

        public static void SubscribeToTouchEnd(Action callback)
        {
            Ref.TouchEnd += callback;
        }

        public static void UnsubscribeToTouchEnd(Action callback)
        {
            Ref.TouchEnd -= callback;
        }


        public void OnTouchBegin()
        {
            // Begin and end events fire only while the pointer is inside the screen safe area.
            if (Screen.safeArea.Contains(Input.mousePosition))
            {
                TouchBegin();
            }
        }

        public void OnTouchEnd()
        {
            if (Screen.safeArea.Contains(Input.mousePosition))
            {
                TouchEnd();
            }
        }


        public static bool IsTouch => Input.GetMouseButton(0) && IsTouchEnabled;

        public static bool IsTouchUp => Input.GetMouseButtonUp(0) && IsTouchEnabled;

        public static bool IsTouchDown => Input.GetMouseButtonDown(0) && IsTouchEnabled;

        /// <summary>
        /// A press counts only inside the safe area and not over any UI hit by the event system.
        /// </summary>
        private static bool IsTouchEnabled => IsMouseInSafeArea && !IsMouseOverUi;

        private static bool IsMouseOverUi
        {
            get
            {
                // With no EventSystem, nothing counts as UI.
                if (EventSystem.current == null)
                {
                    return false;
                }

                raycastResults.Clear();
                PointerEventData eventData = new PointerEventData(EventSystem.current)
                {
                    position = Input.mousePosition
                };
                EventSystem.current.RaycastAll(eventData, raycastResults);

                // Any raycast hit, whatever the object, counts as UI.
                return raycastResults.Count > 0;
            }
        }

        private static bool IsMouseInSafeArea => Screen.safeArea.Contains(Input.mousePosition);


        private static InputManager Ref { get; set; }


        private void Awake()
        {
            Ref = this;
        }

        private void Update()
        {
            // A touch begins only on an enabled press; its release raises TouchEnd only if enabled
            // at that moment, otherwise the touch is cleared silently, e.g. when released over UI.
            if (isTouchActive)
            {
                if (IsTouchUp)
                {
                    OnTouchEnd();
                    isTouchActive = false;
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    isTouchActive = false;
                }
            }
            else if (IsTouchDown)
            {
                OnTouchBegin();
                isTouchActive = true;
            }
        }
    }
}
