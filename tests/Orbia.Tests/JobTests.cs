/*
 * One test per job of the game (the README's job list), each through a boot of the start's own scenes.
 */
using System;
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.API;
using CalsaLio.AsyncLoader;
using CalsaLio.Audio.API;
using CalsaLio.Config;
using CalsaLio.Core.Models;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.GameplayUI.Currency;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using CalsaLio.Utils.UI;
using CalsaLio.Windows;
using CalsaLio.Windows.Context;
using CalsaLio.Windows.Factory;
using CalsaLio.Windows.Windows;
using Orbia.Tutorial;
using Orbia.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Orbia.Tests
{
    /// <summary>
    /// Each test boots the game through a fresh Game inside a using block, so Dispose clears the
    /// statics that would otherwise carry one test's state into the next. Steps go through Run
    /// lines such as "tap", "wait s", "click Name" and "send …".
    /// </summary>
    public class JobTests
    {
        // The first taps of example/play.txt: combo x2..x5, a near miss, then galaxy 2's checkpoint.
        private static readonly string[] ToCheckpoint =
            { "tap", "wait 0.5", "tap", "wait 0.5", "tap", "wait 0.5", "tap", "wait 0.8", "tap", "wait 0.5", "tap", "wait 0.5", "tap" };

        /// <summary>
        /// PlayerPrefs key under which the gameplay save is kept as JSON. The tests read lifetime
        /// totals from it and preset it before boot to fake earlier games.
        /// </summary>
        private const string SAVE_GAME = "CalsaLio.Save.Orbia.GameController+SaveGame";

        /// <summary>
        /// Read through the core context's injector on every access, so after a restart it gives
        /// the new game's score, not a cached one.
        /// </summary>
        private static int Score => Game.Get<IScoreModel>().CurrentScore;

        /// <summary>
        /// Collects the strings of every Text whose root object is named "Popups", such as combo,
        /// near-miss and record labels. FindObjectsOfType only returns active objects, so a popup
        /// that has already been hidden no longer counts.
        /// </summary>
        private static string[] Popups() =>
            UnityEngine.Object.FindObjectsOfType<Text>().Where(text => text.transform.root.name == "Popups").Select(text => text.text).ToArray();

        [Fact]
        public void Start_BindsInitsAndLaunches_LoadsBothGameplayScenes_CountsTheSession()
        {
            // The count is preset to 4 before boot, so the single increment that boot makes can be
            // seen as 5.
            using (var game = new Game(() => PlayerPrefs.SetInt("CalsaLio.Statistics.SessionsCount", 4)))
            {
                // The number of configs is read from the boot log, so adding or removing a config
                // asset changes this message.
                Assert.True(game.Logged("[Config] Found 9 configs"));
                Assert.NotNull(HContext.GetContext<WindowContext>());
                Assert.True(game.Logged("[Window] Initializing..."));
                Assert.True(SceneManager.GetSceneByName("GameplayUI").isLoaded);
                Assert.True(SceneManager.GetSceneByName("Gameplay").isLoaded);
                Assert.Equal(5, PlayerPrefs.GetInt("CalsaLio.Statistics.SessionsCount"));
            }
        }

        [Fact]
        public void Tap_StartsTheGame_HidesTheTutorial_ResetsTheGameplayStatistics()
        {
            using (var game = new Game())
            {
                // Deaths is forced to 3 so that the reset done by the first tap can be seen.
                Game.Get<IGameplayStatistics>().Deaths = 3;
                game.Run("tap", "wait 1");

                Assert.True(GameController.Ref.IsGameStarted);
                Assert.Null(Game.Find<TutorialBehaviour>());
                Assert.Equal(0, Game.Get<IGameplayStatistics>().Deaths);
            }
        }

        [Fact]
        public void Jumps_ScoreGalaxyTimesCombo_ShowComboPopups_ReachCheckpointAndProgress()
        {
            using (var game = new Game())
            {
                // Take(7) gives four taps, and the last one ends without a wait, so the fourth
                // jump is still in the air. Three landings in galaxy 1 have scored 1 + 2 + 3 = 6,
                // and the combo already reads 4.
                game.Run(ToCheckpoint.Take(7).ToArray());
                Assert.Equal(1 + 2 + 3, Score);
                Assert.Equal(4, Player.Ref.ComboCount);
                Assert.Contains("x4", Popups());

                // Items 7 to 10 are "wait 0.8", "tap", "wait 0.5", "tap". The fourth and fifth
                // jumps land, and five progress dots are reached.
                game.Run(ToCheckpoint.Skip(7).Take(4).ToArray());
                Assert.Equal(5, UnityEngine.Object.FindObjectsOfType<ProgressDot>().Count(dot => dot.IsReached));

                // The sixth jump lands on galaxy 2's checkpoint, where GalaxyIndex is zero-based
                // and so reads 1. It scores galaxy 2 times combo 5, so the total is 6 + 4 + 5 + 10
                // = 25, and the progress dots start over at zero.
                game.Run("wait 0.5", "tap");
                Assert.True(MapController.Ref.CurrentSlot.IsCheckpoint);
                Assert.Equal(1, MapController.Ref.CurrentSlot.GalaxyIndex);
                Assert.Equal(6 + 4 + 5 + 2 * 5, Score);
                Assert.Equal(0, UnityEngine.Object.FindObjectsOfType<ProgressDot>().Count(dot => dot.IsReached));
            }
        }

        [Fact]
        public void Enemies_KillThePlayer_AShieldBouncesBack_ANearMissShowsAPopup()
        {
            using (var game = new Game())
            {
                // The full checkpoint run contains the near miss, whose popup text is checked
                // next.
                game.Run(ToCheckpoint);
                Assert.Contains("Wow!", Popups());

                // Two more taps in galaxy 2 run into an enemy. Find<Player> then returns null
                // because it only sees active objects, yet Player.Ref stays usable below.
                game.Run("wait 0.4", "tap", "wait 0.45", "tap", "wait 1.5");
                Assert.True(GameController.Ref.IsLost);
                Assert.Null(Game.Find<Player>());

                int bounces = 0;
                // The handler is attached through Player.Ref before the continue, and the single
                // bounce counted later shows that the same object is reached once the player is
                // reborn.
                Player.Ref.Bounced += () => bounces++;
                // The continue gives one shield, and the later taps are timed so the shield is
                // still intact before the enemy hit that follows.
                game.Run("click ContinueButton", "wait 1", "tap", "wait 0.5", "tap", "wait 1.85", "tap");
                Assert.Equal(1, Player.Ref.ShieldCount);

                // This hit uses up the shield instead of ending the game: one bounce, zero
                // shields, not lost.
                game.Run("wait 0.5", "tap");
                Assert.Equal(1, bounces);
                Assert.Equal(0, Player.Ref.ShieldCount);
                Assert.False(GameController.Ref.IsLost);

                // An enemy killed while it is inactive can be killed again once it is back from the pool.
                var enemy = Game.Find<Enemy>();
                // The kill happens while the object is inactive. Reactivating it has to clear
                // IsKilled, or a pooled enemy would come back already dead.
                enemy.gameObject.SetActive(false);
                enemy.ForceKill();
                enemy.gameObject.SetActive(true);
                Assert.False(enemy.IsKilled);
            }
        }

        [Fact]
        public void Losing_SavesLifetimeStats_RunsTheLostCommands_EndsAShortGame()
        {
            // A best score of 9 is preset so the check below can show that a game worth 1 does not
            // overwrite it.
            using (var game = new Game(() => PlayerPrefs.SetInt("CalsaLio.Score.BestScore", 9)))
            {
                // QuickLoss dies within 2 s after one scored jump. That is too short to offer a
                // continue, so the loss runs the game-end path straight away.
                game.Run(Game.QuickLoss);

                // The lifetime score is stored in the save JSON and is matched here as text.
                Assert.Contains("\"LifetimeScore\":1", PlayerPrefs.GetString(SAVE_GAME));
                Assert.Equal(1, Game.Get<IGameplayStatistics>().Deaths);
                Assert.True(game.Logged("[Ads] showing Death"));
                Assert.False(game.Logged("[Continue]"));
                Assert.Equal(9, HApi.Gameplay.GetBestScore());
                Assert.Equal(1, Game.Get<ILifetimeStatistics>().GamesPlayed);
                // The bonus is not offered because the game was too short. In RuleTests a game of
                // 2.9 s is refused and 3.1 s is accepted.
                Assert.True(game.Logged("[CurrencyBonus] Available: False"));
            }
        }

        [Fact]
        public void Continue_WatchedToTheEnd_RebornsThePlayerWithAShield()
        {
            using (var game = new Game())
            {
                // Dying in galaxy 2 after the checkpoint run is late enough for the continue offer
                // to appear.
                game.Run(ToCheckpoint).Run("wait 0.4", "tap", "wait 0.45", "tap", "wait 1.5");
                Assert.NotNull(Game.Find<ContinueButton>());

                game.Run("click ContinueButton", "wait 0.5");
                Assert.False(GameController.Ref.IsLost);
                Assert.NotNull(Game.Find<Player>());
                Assert.Equal(1, Player.Ref.ShieldCount);
                Assert.Null(Game.Find<ContinueButton>());
                // A continued game is not finished, so GamesPlayed stays at 0 until the player
                // loses for good.
                Assert.Equal(0, Game.Get<ILifetimeStatistics>().GamesPlayed);

                // Galaxy 1, counted at the first loss, is not counted again at the second one, in galaxy 3.
                game.Run("dev Toggle godmode");
                // Godmode carries the player safely to galaxy 3, which is GalaxyIndex 2. The
                // 20-tap cap stops the loop from running forever if progress stalls.
                for (int taps = 0; taps < 20 && MapController.Ref.CurrentSlot.GalaxyIndex < 2; taps++)
                    game.Run("tap", "wait 0.5");
                game.Run("dev Toggle godmode");
                // Without godmode, quick taps run into enemies. The 40-tap cap bounds the loop,
                // and the "wait 2" after it gives the loss time to be saved.
                for (int taps = 0; taps < 40 && !GameController.Ref.IsLost; taps++)
                    game.Run("tap", "wait 0.3");
                game.Run("wait 2");
                // The trailing comma makes the match exact, so a value such as 30 cannot pass.
                Assert.Contains("\"LifetimeGalaxies\":3,", PlayerPrefs.GetString(SAVE_GAME));
            }
        }

        [Fact]
        public void Restart_ReloadsTheGameplay_ResetsScoreAndDeaths_ShowsTheRestartAd()
        {
            using (var game = new Game())
            {
                game.Run(Game.QuickLoss);
                // The lost game's controller is kept so the check below can prove that restart
                // reloads the gameplay scene with a new instance.
                var lost = GameController.Ref;

                game.Run("send restart", "wait 1");
                Assert.NotSame(lost, GameController.Ref);
                Assert.False(GameController.Ref.IsGameStarted);
                Assert.Equal(0, Score);
                // The game-end model's death count is reset as well as the score.
                Assert.Equal(0, Game.Get<IGameEndModel>().DeathsDuringGameplayCount);
                Assert.True(game.Logged("[Ads] showing Restart"));
            }
        }

        [Fact]
        public void Pause_StopsTheGame_ResumeGoesOn()
        {
            using (var game = new Game())
            {
                // The second tap is followed by the pause with no wait, so the second jump is in
                // the air and only the first landing has scored 1.
                game.Run("tap", "wait 0.5", "tap", "send pause");
                Assert.True(GameController.Ref.IsPaused);
                Assert.Equal(0f, Time.timeScale);

                // With timeScale at 0, a second of waiting must leave both the position and the
                // score unchanged.
                Vector3 position = Player.Ref.transform.position;
                game.Run("wait 1");
                Assert.Equal(position, Player.Ref.transform.position);
                Assert.Equal(1, Score);

                // After resume, the jump that was in the air lands and scores 2, bringing the
                // total to 1 + 2 = 3.
                game.Run("send resume", "wait 1");
                Assert.False(GameController.Ref.IsPaused);
                Assert.Equal(1 + 2, Score);
            }
        }

        [Fact]
        public void SkipGalaxies_ByTheCustomAd_ScoresTheSkippedGalaxies()
        {
            using (var game = new Game(() =>
            {
                // One game played and a lifetime best of galaxy 2 are preset, which makes the skip
                // offer count 2 galaxies, as shown in the button label.
                PlayerPrefs.SetInt("CalsaLio.Statistics.GamesPlayed", 1);
                PlayerPrefs.SetString(SAVE_GAME, "{\"LifetimeGalaxies\":2,\"LifetimeBestGalaxy\":2}");
            }))
            {
                Assert.Equal("Skip 2 galaxies", Game.Find<SkipGalaxiesButton>().GetComponentInChildren<Text>().text);

                game.Run("click SkipGalaxiesButton");
                Assert.True(GameController.Ref.IsSkippingLevels);

                // Six seconds is enough for the skip to finish. Play then resumes in galaxy 3,
                // GalaxyIndex 2, with a shield, and the two skipped galaxies have scored 1 × 6 + 2
                // × 10 = 26.
                game.Run("wait 6");
                Assert.False(GameController.Ref.IsSkippingLevels);
                Assert.Equal(2, MapController.Ref.CurrentSlot.GalaxyIndex);
                Assert.Equal(1 * (5 + 1) + 2 * (9 + 1), Score);
                Assert.Equal(1, Player.Ref.ShieldCount);
            }
        }

        [Fact]
        public void BeatingTheAverageThenTheBestScore_ShowsTheirPopups()
        {
            using (var game = new Game(() =>
            {
                // A best score of 6, plus a lifetime score of 3 over one game, makes the average
                // 3.
                PlayerPrefs.SetInt("CalsaLio.Score.BestScore", 6);
                PlayerPrefs.SetInt("CalsaLio.Statistics.GamesPlayed", 1);
                PlayerPrefs.SetString(SAVE_GAME, "{\"LifetimeScore\":3}");
            }))
            {
                // Two taps score 1 + 2 = 3. That only equals the average, so no average popup
                // appears yet.
                game.Run(ToCheckpoint.Take(4).ToArray());
                Assert.Equal(3, Score);
                Assert.DoesNotContain("超过平均线", Popups());

                // The third landing brings the score to 6, which beats the average of 3 but only
                // ties the best of 6.
                game.Run(ToCheckpoint.Skip(4).Take(2).ToArray());
                Assert.Contains("超过平均线", Popups());

                // The fourth landing adds 4, giving 10, which is above the best score of 6, so the
                // record popup appears.
                game.Run(ToCheckpoint.Skip(6).Take(2).ToArray());
                Assert.Contains("新纪录", Popups());
            }
        }

        [Fact]
        public void Music_PlaysAndIsMutedDuringAnAd_SoundsPlay()
        {
            using (var game = new Game())
            {
                // The music source is looked up by its object name, and the clip name is then
                // checked separately.
                var music = Game.Find<AudioSource>("Music");
                Assert.Equal("Music", music.clip.name);
                Assert.True(music.isPlaying);

                game.Run("tap");
                // A tap plays a sound effect on an object named SFX.
                Assert.Contains(UnityEngine.Object.FindObjectsOfType<AudioSource>(), source => source.name == "SFX");

                var audio = Game.Get<IAudioSettingsModel>();
                // The ad is requested directly. While it plays, music is switched off, and the
                // mixer logs the Sfx-only snapshot.
                Game.Get<IFullscreenAdsModel>().TryShowAd(AdPlacement.Default);
                Assert.False(audio.MusicEnabled);
                Assert.True(game.Logged("[Audio] snapshot Sfx"));

                // Once the ad ends, music comes back. The switch was never written to PlayerPrefs,
                // so muting for an ad does not change the saved setting.
                game.Run("wait 0.1");
                Assert.True(audio.MusicEnabled);
                Assert.False(PlayerPrefs.HasKey("CalsaLio.Audio.Music"));
            }
        }

        [Fact]
        public void Windows_ShowAnInfoWindowOverTheFade_WithSounds_TheCloseButtonClosesIt()
        {
            using (var game = new Game())
            {
                // The window is created through the injected factory and filled in before Show.
                // The half-second wait lets it open fully before the checks.
                var info = Game.Get<WindowFactory>().CreateWindow<InfoWindow>();
                info.Instance.InitWindow("Title", "Message");
                info.Show();
                game.Run("wait 0.5");

                Assert.Same(info.Instance, Game.Get<IWindowModel>().GetTop());
                Assert.Equal("Message", info.Instance.transform.Find("messageText").GetComponent<Text>().text);
                // The fade image behind the window is enabled while the window is open, and
                // disabled again once it closes.
                Assert.True(Game.Find<WindowFade>().GetComponent<Image>().enabled);
                Assert.Contains(UnityEngine.Object.FindObjectsOfType<AudioSource>(), source => source.clip?.name == "OpenWindow");

                game.Run("click CloseButton", "wait 0.5");
                Assert.Null(Game.Find<InfoWindow>());
                Assert.False(Game.Find<WindowFade>().GetComponent<Image>().enabled);
                Assert.Contains(UnityEngine.Object.FindObjectsOfType<AudioSource>(), source => source.clip?.name == "ButtonClick");
            }
        }

        [Fact]
        public void AsyncLoader_ShowsWhileAnAdPlays()
        {
            using (var game = new Game())
            {
                // Asking for an ad brings up the loader window straight away, in Lockless fade
                // mode. It has closed again by the time the ad is over, one second later.
                Game.Get<IFullscreenAdsModel>().TryShowAd(AdPlacement.Default);
                Assert.Equal(WindowFadeMode.Lockless, Game.Find<AsyncLoaderWindow>().fadeMode);

                game.Run("wait 1");
                Assert.Null(Game.Find<AsyncLoaderWindow>());
            }
        }

        [Fact]
        public void Economy_AddsAndRemovesCoins_ShowsTheBalance_ReadsTheActiveSkin()
        {
            // The active skin is preset to "neon" before boot. The skin is then rendered by an
            // object with that name.
            using (var game = new Game(() => PlayerPrefs.SetString("CalsaLio.Economy.Active.skins", "neon")))
            {
                HApi.Economy.AddSoftCurrency(30);
                // A removal larger than the balance fails and leaves all 30 coins. The next
                // removal of 20 succeeds, leaving 10.
                Assert.False(HApi.Economy.TryRemoveSoftCurrency(40));
                Assert.True(HApi.Economy.TryRemoveSoftCurrency(20));

                Assert.Equal(10, HApi.Economy.GetSoftCurrency());
                Assert.Equal("10", Game.Find<SoftCurrencyView>().GetComponent<Text>().text);
                Assert.Equal("neon", HApi.Economy.GetActiveCustomizationItemID(GameController.SKINS_CATEGORY));
                Assert.NotNull(Game.Find<SpriteRenderer>("neon"));
            }
        }

        [Fact]
        public void Customization_FirstClickUnlocksForItsPrice_SecondActivatesTheSkin()
        {
            // 60 coins are preset, which covers the 50-coin price and leaves 10.
            using (var game = new Game(() => PlayerPrefs.SetInt("CalsaLio.Economy.SoftCurrency", 60)))
            {
                var neon = new CustomizationID { categoryID = "skins", itemID = "neon" };

                // The first click only unlocks the skin, so the neon renderer does not exist yet.
                game.Run("click Skin neon");
                Assert.Equal(10, HApi.Economy.GetSoftCurrency());
                Assert.True(Game.Get<IEconomyModel>().IsUnlocked(neon));
                Assert.Null(Game.Find<SpriteRenderer>("neon"));

                // The second click activates the unlocked skin at no cost, which replaces the
                // classic renderer with the neon one.
                game.Run("click Skin neon");
                Assert.Equal(10, HApi.Economy.GetSoftCurrency());
                Assert.NotNull(Game.Find<SpriteRenderer>("neon"));
                Assert.Null(Game.Find<SpriteRenderer>("classic"));

                // After a death and a continue, the skin still follows the activated item.
                game.Run(Game.LongLoss).Run("click ContinueButton", "wait 0.5", "click Skin classic", "click Skin classic");
                Assert.NotNull(Game.Find<SpriteRenderer>("classic"));
                Assert.Null(Game.Find<SpriteRenderer>("neon"));
            }
        }

        [Fact]
        public void CurrencyBonus_OfferedAfterALongGame_TheCurrencyAdCollectsIt()
        {
            using (var game = new Game())
            {
                // LongLoss lasts long enough to offer a continue. The 6-second wait lets the
                // 5-second continue timer run out, which ends the game and puts up the 25-coin
                // offer.
                game.Run(Game.LongLoss);
                game.Run("wait 6");
                Assert.Equal("25", Game.Find<CurrencyBonusButton>().GetComponentInChildren<Text>().text);

                // Restarting does not pay the bonus: coins stay at 0 until the button is clicked.
                game.Run("send restart", "wait 1");
                Assert.Equal(0, HApi.Economy.GetSoftCurrency());

                // The click plays the currency ad. Once it finishes, the 25 coins are added, the
                // bonus window shows the amount, and the button is removed.
                game.Run("click CurrencyBonusButton", "wait 1");
                Assert.Equal(25, HApi.Economy.GetSoftCurrency());
                Assert.Equal("25", Game.Find<CurrencyBonusWindow>().GetComponentInChildren<Text>().text);
                Assert.Null(Game.Find<CurrencyBonusButton>());
            }
        }

        [Fact]
        public void RetentionBonus_ClickCollectsItsCoins_OpensItsWindow_StartsTheWait()
        {
            using (var game = new Game())
            {
                // The first claim pays 50 coins and opens the window, which starts the wait.
                game.Run("click RetentionBonusButton", "wait 1.1");

                Assert.Equal(50, HApi.Economy.GetSoftCurrency());
                Assert.Equal(1, Game.Get<IRetentionBonusModel>().ClaimedCount);
                Assert.NotNull(Game.Find<RetentionBonusWindow>());
                // After 1.1 s the countdown reads between 3 h 59 min and 4 h, so only the hours
                // and minutes are checked.
                Assert.StartsWith("03:59:", Game.Find<TimerField>().GetComponent<Text>().text);
            }
        }

        [Fact]
        public void Gameplay_SetsScoreBestLevelAndStage_StartsANewLevelAfterItsAd()
        {
            using (var game = new Game())
            {
                bool started = false;
                // These are the public gameplay API calls in order. Best is updated from the
                // current score of 7, and EndLevel counts one level.
                HApi.Gameplay.SetCurrentScore(7);
                HApi.Gameplay.UpdateBestScore();
                HApi.Gameplay.SetCurrentLevel(3);
                HApi.Gameplay.SetCurrentStage(2);
                HApi.Gameplay.EndLevel();
                // NewLevel shows the Restart ad first and calls the callback afterwards. The 0.1 s
                // wait lets both happen.
                HApi.Gameplay.NewLevel(() => started = true);
                game.Run("wait 0.1");

                Assert.Equal(7, Game.Get<IScoreModel>().BestScore);
                Assert.Equal(3, Game.Get<IGameplayStatistics>().CurrentLevel);
                Assert.Equal(1, Game.Get<IGameplayStatistics>().Levels);
                Assert.True(game.Logged("[Ads] showing Restart"));
                Assert.True(started);
            }
        }

        [Fact]
        public void Configs_AreFoundByType()
        {
            using (var game = new Game())
            {
                // The same config store is reached in two ways, through the static API and through
                // the injected service.
                Assert.Equal(5f, HApi.Utils.GetConfig<ContinueAdConfig>().TimerDuration);
                Assert.Equal(25, Game.Get<IConfigService>().GetConfig<CurrencyBonusConfig>().amount);
            }
        }

        [Fact]
        public void ClearData_WipesTheSavedValues_AndStartsTheModelsAgain_TheBackKeyStillCloses()
        {
            // A best score of 9 is preset so the clear can be seen to wipe it.
            using (var game = new Game(() => PlayerPrefs.SetInt("CalsaLio.Score.BestScore", 9)))
            {
                // Escape closes the retention window before the clear. The clear then resets the
                // saved values and the models that read them, including the balance view.
                game.Run("click RetentionBonusButton", "wait 0.5", "key escape", "wait 0.5", "send clear");

                Assert.Equal(0, HApi.Gameplay.GetBestScore());
                Assert.Equal(0, HApi.Economy.GetSoftCurrency());
                Assert.Equal("0", Game.Find<SoftCurrencyView>().GetComponent<Text>().text);

                // The retention claim state is wiped too, so claiming again pays another 50.
                // Escape still closes the window afterwards.
                game.Run("click RetentionBonusButton", "wait 0.5");
                Assert.Equal(50, HApi.Economy.GetSoftCurrency());
                game.Run("key escape", "wait 0.5");
                Assert.Null(Game.Find<RetentionBonusWindow>());
            }
        }

        [Fact]
        public void Restart_AfterAGameOfTenPointsOrLess_ShowsTheSdkInterstitial_NotAfterOneOverTen()
        {
            using (var game = new Game())
            {
                // The first game scores well over ten, so restarting it does not show the
                // interstitial. This check runs before the second game adds to the log.
                game.Run(ToCheckpoint).Run("wait 0.4", "tap", "wait 0.45", "tap", "wait 1.5", "send restart", "wait 1");
                Assert.False(game.Logged("[SdkMgr] ShowAd Interstitial"));

                // QuickLoss scores 1 point. Restarting after it logs the interstitial, with no
                // wait needed.
                game.Run(Game.QuickLoss);
                game.Run("send restart");
                Assert.True(game.Logged("[SdkMgr] ShowAd Interstitial"));
            }
        }

        [Fact]
        public void DevActions_ToggleGodmode_AndForceSkipLevels()
        {
            using (var game = new Game())
            {
                // With godmode on, the QuickLoss taps no longer end the game.
                game.Run("dev Toggle godmode").Run(Game.QuickLoss);
                Assert.True(GameController.IsPlayerImmortal);
                Assert.False(GameController.Ref.IsLost);

                // After the restart, ForceSkipLevels starts a game that skips 50 galaxies.
                game.Run("send restart", "wait 1", "dev ForceSkipLevels");
                Assert.True(GameController.Ref.IsGameStarted);
                Assert.True(GameController.Ref.IsSkippingLevels);
                Assert.Equal(50, GameController.Ref.GalaxiesToSkip);
            }
        }

        [Fact]
        public void UrlButton_OpensItsUrl_TimerField_ShowsHoursMinutesSeconds_VerticalPositionChanger_MovesAndUndoes()
        {
            using (var game = new Game())
            {
                // The button's click logs the URL it opens.
                game.Run("click MoreGamesButton");
                Assert.True(game.Logged("[Application] OpenURL https://example.com/more-games"));

                var timer = Game.Find<TimerField>();
                // The TimeSpan is 1 day and 26 hours, which the field shows as 50 hours instead of
                // wrapping at 24: 24 + 26 = 50.
                timer.SetTime(new TimeSpan(1, 26, 3, 4));
                Assert.Equal("50:03:04", timer.GetComponent<Text>().text);

                var changer = new GameObject("Panel", typeof(VerticalPositionChanger)).GetComponent<VerticalPositionChanger>();
                // The moves add up, 2 + 1 = 3, and a single UndoMovement undoes both of them,
                // returning to 0.
                changer.MoveVerticalBy(2f);
                changer.MoveVerticalBy(1f);
                Assert.Equal(3f, changer.transform.position.y);
                changer.UndoMovement();
                Assert.Equal(0f, changer.transform.position.y);
            }
        }
    }
}
