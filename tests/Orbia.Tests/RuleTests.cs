/*
 * The rules, branches and error paths that the jobs rest on, related cases grouped.
 */
using System;
using System.Linq;
using System.Reflection;
using CalsaLio.API;
using CalsaLio.Audio.API;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Customization;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Statistics.API;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using CalsaLio.Windows.Windows;
using Orbia.Configs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Orbia.Tests
{
    /// <summary>
    /// Each test boots its own Game. Some reach private fields and methods through reflection so
    /// each rule can be checked on its own.
    /// </summary>
    public class RuleTests
    {
        private static readonly CustomizationID Neon = new CustomizationID { categoryID = "skins", itemID = "neon" };

        private static int Coins => HApi.Economy.GetSoftCurrency();

        /// <summary>
        /// Creates the window through the injected factory, shows it at once with no delay, and
        /// returns the window component instead of its handle.
        /// </summary>
        private static T Open<T>() where T : Window
        {
            var window = Game.Get<WindowFactory>().CreateWindow<T>();
            window.Show();
            return window.Instance;
        }

        /// <summary>
        /// Only fields declared on the target's own runtime type are found. A null value means read
        /// only, so this helper cannot write null into a field.
        /// </summary>
        private static object Field(object target, string name, object value = null)
        {
            var field = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
            if (value != null)
                field.SetValue(target, value);
            return field.GetValue(target);
        }

        /// <summary>
        /// A small serializable type used to check that a custom save comes back intact.
        /// </summary>
        [Serializable]
        public class Record
        {
            public int best;
            public string name;
        }

        [Fact]
        public void ConfigLookup_OfAMissingTypeOrConfigID_LogsAnErrorAndGivesNull()
        {
            using (var game = new Game())
            {
                var configs = Game.Get<IConfigService>();

                // No config of type Sizes exists. Both overloads return null and each logs the
                // same error, so the error appears twice.
                Assert.Null(configs.GetConfig<Sizes>());
                Assert.Null(configs.GetConfig<Sizes>("any"));
                Assert.Equal(2, game.Log.Count(line => line == "Error: Config of type: Sizes not found."));

                // The type is known but the ID is not, which logs a different, ID-based error.
                Assert.Null(configs.GetConfig<ContinueAdConfig>("missing"));
                Assert.Contains("Error: Config with configID: missing not found.", game.Log);
            }
        }

        /// <summary>
        /// The rows are: too short (2.9 s) with one game played, long enough with no games since
        /// the last bonus, both met, and both met with double mode, which labels the button DOUBLE
        /// and pays 50.
        /// </summary>
        [Theory]
        [InlineData(2.9f, 1, false, null, 0)]
        [InlineData(3.1f, 0, false, null, 0)]
        [InlineData(3.1f, 1, false, "25", 25)]
        [InlineData(3.1f, 1, true, "DOUBLE", 50)]
        public void CurrencyBonus_NeedsALongGameAndGamesSinceTheLastOne_DoubleModeDoublesIt(float seconds, int games, bool doubleMode, string label, int amount)
        {
            using (var game = new Game())
            {
                var config = Game.Get<IConfigService>().GetConfig<CurrencyBonusConfig>();
                // Only isDoubleModeEnabled is overwritten on the config object. ToLower is needed
                // because bool.ToString gives "True", which is not a JSON literal.
                JsonUtility.FromJsonOverwrite("{\"isDoubleModeEnabled\":" + doubleMode.ToString().ToLower() + "}", config);
                Game.Get<ILifetimeStatistics>().GamesPlayed = games;
                var statistics = Game.Get<IGameplayStatistics>();
                statistics.Reset();
                // The invariant culture keeps the decimal point, so that "wait" gets "2.9" even
                // under a locale that writes "2,9".
                game.Run("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // The duration counts from the Reset call above, so it matches the wait.
                statistics.UpdateLastGameDuration();

                var bonus = Game.Get<ICurrencyBonusModel>();
                bonus.RefreshStatus();
                Assert.Equal(label != null, bonus.IsAvailable);
                // When no bonus is offered there is no button, and the label is null.
                Assert.Equal(label, Game.Find<CurrencyBonusButton>()?.GetComponentInChildren<Text>().text);

                // A second Collect adds nothing, and afterwards the bonus is no longer available.
                bonus.Collect();
                bonus.Collect();
                bonus.RefreshStatus();
                Assert.Equal(amount, Coins);
                Assert.False(bonus.IsAvailable);
            }
        }

        [Fact]
        public void ContinueTimer_StartsOncePerRun_ItsEndEndsTheGame()
        {
            using (var game = new Game())
            {
                var timer = Game.Get<IContinueTimerModel>();
                int ends = 0;
                Game.Get<GameEndSignal>().AddListener(() => ends++);

                Assert.True(timer.TryStartTimer());
                // A second start while the timer is running is refused.
                Assert.False(timer.TryStartTimer());
                Assert.NotNull(Game.Find<ContinueButton>());

                // The timer lasts 5 s. No end has happened at 4.9 s, and exactly one has happened
                // by 5.1 s, which also removes the button.
                game.Run("wait 4.9");
                Assert.Equal(0, ends);
                game.Run("wait 0.2");
                Assert.Equal(1, ends);
                Assert.Null(Game.Find<ContinueButton>());

                // ResetTimer lets the timer start again.
                timer.ResetTimer();
                Assert.True(timer.TryStartTimer());
            }
        }

        [Fact]
        public void AdsNotWatchedToTheEnd_SkipNoGalaxy_ContinueNoGame_GiveNoBonus()
        {
            using (var game = new Game(() =>
            {
                PlayerPrefs.SetInt("CalsaLio.Statistics.GamesPlayed", 1);
                PlayerPrefs.SetString("CalsaLio.Save.Orbia.GameController+SaveGame", "{\"LifetimeGalaxies\":1}");
            }))
            {
                // "ad skipped" makes ads end unwatched. That setting stays until "ad finished" or
                // until Game.Dispose restores it. The failed skip ad shows a message and the game
                // stays unstarted.
                game.Run("ad skipped", "click SkipGalaxiesButton", "wait 0.1");
                Assert.Contains(UnityEngine.Object.FindObjectsOfType<Text>(), text => text.text == "广告播放失败");
                Assert.False(GameController.Ref.IsGameStarted);

                game.Run("ad finished").Run(Game.LongLoss).Run("ad skipped", "click ContinueButton", "wait 1.5");
                Assert.True(GameController.Ref.IsLost);
                // The unwatched continue leaves the game lost. It counts as a finished game, added
                // to the one preset.
                Assert.Equal(2, Game.Get<ILifetimeStatistics>().GamesPlayed);

                game.Run("click CurrencyBonusButton", "wait 0.5");
                Assert.Equal(0, Coins);
            }
        }

        [Theory]
        [InlineData(49, false)]
        [InlineData(50, true)]
        public void Customization_UnlocksOnlyWhenTheBalanceCoversThePrice(int coins, bool unlocked)
        {
            // The price is 50. 49 coins is one short, and 50 leaves exactly 0.
            using (var game = new Game(() => PlayerPrefs.SetInt("CalsaLio.Economy.SoftCurrency", coins)))
            {
                CustomizationID failed = default;
                Game.Get<OnCustomizationUnlockFailedSignal>().AddListener(id => failed = id);

                game.Run("click Skin neon");
                Assert.Equal(unlocked, Game.Get<IEconomyModel>().IsUnlocked(Neon));
                Assert.Equal(unlocked ? 0 : coins, Coins);
                // The failure signal carries the item's ID only when the unlock fails. Otherwise
                // the variable keeps its default.
                Assert.Equal(unlocked ? default : Neon, failed);
            }
        }

        [Fact]
        public void RetentionBonus_GivesNothingDuringItsWait_ThenTheNextReward()
        {
            using (var game = new Game())
            {
                var bonus = Game.Get<IRetentionBonusModel>();
                // The first claim pays 50 coins. The window is then hidden so the second click can
                // be seen to open nothing during the wait.
                game.Run("click RetentionBonusButton", "wait 0.5");
                Game.Get<IWindowModel>().Hide();
                game.Run("wait 0.5", "click RetentionBonusButton", "wait 0.5");

                Assert.Equal(50, Coins);
                Assert.Equal(1, bonus.ClaimedCount);
                Assert.Null(Game.Find<RetentionBonusWindow>());
                // The next claim's reward is the neon skin, not coins.
                Assert.True(bonus.IsItemInBonus(Neon));

                // Setting the wait's end to now ends the wait. The next claim then unlocks neon,
                // pays no coins and raises the claim count to 2.
                PlayerPrefs.SetString("CalsaLio.RetentionBonus.WaitEnd", DateTime.UtcNow.Ticks.ToString());
                game.Run("click RetentionBonusButton", "wait 0.5");
                Assert.True(Game.Get<IEconomyModel>().IsUnlocked(Neon));
                Assert.Equal(50, Coins);
                Assert.Equal(2, bonus.ClaimedCount);
            }
        }

        [Fact]
        public void WindowModel_StacksWindows_HidesTheTopOneFirst_ByType_OrAll()
        {
            using (var game = new Game())
            {
                var model = Game.Get<IWindowModel>();
                var info = Open<InfoWindow>();
                var bonus = Open<CurrencyBonusWindow>();
                var retention = Open<RetentionBonusWindow>();

                // Windows stack in order of opening. HideTopWindow removes only the retention
                // window, and hiding by type removes the info window even though it is not on top.
                model.HideTopWindow();
                Assert.Same(bonus, model.GetTop());
                model.Hide<InfoWindow>();
                Assert.Same(bonus, model.GetTop());
                // After this hide nothing is on top. Half a second later no window object is left,
                // and the hidden bonus window no longer takes input.
                model.Hide(bonus, false);
                Assert.Null(model.GetTop());
                game.Run("wait 0.5");
                Assert.Null(Game.Find<RetentionBonusWindow>());
                Assert.Null(Game.Find<InfoWindow>());
                Assert.False(bonus.CanvasGroup.interactable);

                var later = Game.Get<WindowFactory>().CreateWindow<InfoWindow>();
                // A delayed Show only puts the window on top after its delay, 1 s here, and a Hide
                // with no arguments removes it.
                later.Show(1f);
                Assert.Null(model.GetTop());
                game.Run("wait 1.1");
                Assert.Same(later.Instance, model.GetTop());
                model.Hide();
                Assert.Null(model.GetTop());

                // No prefab exists for the base Window type, so the instance is null and an error
                // is logged.
                Assert.Null(Game.Get<WindowFactory>().CreateWindow<Window>().Instance);
                Assert.Contains("Error: [Windows] Window prefab of type: 'CalsaLio.Windows.Window' not found.", game.Log);
            }
        }

        [Theory]
        [InlineData(WindowFadeMode.None, 0f, false)]
        [InlineData(WindowFadeMode.Fade, 0.5f, true)]
        [InlineData(WindowFadeMode.Full, 1f, false)]
        [InlineData(WindowFadeMode.Lockless, 0f, true)]
        public void WindowFade_TakesTheTopWindowsAlpha_AClickHidesItWhenTheWindowAsks(WindowFadeMode mode, float alpha, bool hideOnFadeClick)
        {
            using (var game = new Game())
            {
                var window = Game.Get<WindowFactory>().CreateWindow<InfoWindow>();
                window.Instance.fadeMode = mode;
                window.Instance.hideOnFadeClick = hideOnFadeClick;
                window.Show();
                game.Run("wait 0.5");
                // The fade's alpha depends on the top window's mode: None 0, Fade 0.5, Full 1 and
                // Lockless 0. It is compared to 3 decimal places.
                Assert.Equal(alpha, Game.Find<WindowFade>().GetComponent<Image>().color.a, 3);

                // A click on the fade closes the window only when the window sets hideOnFadeClick.
                game.Run("click WindowFade", "wait 0.5");
                Assert.Equal(hideOnFadeClick, Game.Find<InfoWindow>() == null);
            }
        }

        [Theory]
        [InlineData(false, typeof(InfoWindow))]
        [InlineData(true, typeof(CurrencyBonusWindow))]
        public void BackKey_IsHandledByTheTopmostHandler_ByCanvasOrderThenDepth(bool firstOnHigherCanvas, Type stays)
        {
            using (var game = new Game())
            {
                var first = Open<InfoWindow>();
                // Without this canvas, the window opened later takes the back key. A sorting order
                // of 1 puts the info window above it, so it takes the key instead.
                if (firstOnHigherCanvas)
                    first.gameObject.AddComponent<Canvas>().sortingOrder = 1;
                Open<CurrencyBonusWindow>();

                // One escape closes exactly one window, the one that handles the key first.
                game.Run("wait 0.5", "key escape", "wait 0.5");
                Assert.Single(UnityEngine.Object.FindObjectsOfType<Window>());
                Assert.IsType(stays, UnityEngine.Object.FindObjectOfType<Window>());
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AudioSwitches_PickTheMixerSnapshot_AndAreSavedOnlyWhenAsked(bool save)
        {
            using (var game = new Game())
            {
                var audio = Game.Get<IAudioSettingsModel>();
                // Each switch logs the mixer snapshot for the current pair of settings: Sfx only,
                // then None, then Music only.
                audio.SwitchMusic(false, save);
                Assert.Equal("Log: [Audio] snapshot Sfx", game.Log.Last());
                audio.SwitchSfx(false, save);
                Assert.Equal("Log: [Audio] snapshot None", game.Log.Last());
                audio.SwitchMusic(true, save);
                Assert.Equal("Log: [Audio] snapshot Music", game.Log.Last());

                // The default of -1 separates a setting that was never saved from a saved 0 (off).
                Assert.Equal(save ? 0 : -1, PlayerPrefs.GetInt("CalsaLio.Audio.Sfx", -1));
                // Init reloads the settings from PlayerPrefs. A saved switch brings sfx back as
                // off, and an unsaved one as on.
                audio.Init();
                Assert.Equal(!save, audio.SfxEnabled);
            }
        }

        [Fact]
        public void CustomSave_RoundTrips_AndANeverSavedTypeReadsAsNew()
        {
            using (new Game())
            {
                // A type that was never saved comes back as a new object with default fields.
                Assert.Equal(0, HApi.Gameplay.GetCustomSave<Record>().best);

                HApi.Gameplay.SetCustomSave(new Record { best = 4, name = "orbia" });
                var record = HApi.Gameplay.GetCustomSave<Record>();
                Assert.Equal(4, record.best);
                Assert.Equal("orbia", record.name);
            }
        }

        [Fact]
        public void Combo_FallsByItsDecayAmount_AfterEachDecayDuration()
        {
            // The combo config is shared between boots. The decay amount is raised to 2 here, and
            // the finally block puts it back to 1 for later tests.
            var combo = CommonConfig<ComboConfig>.Ref;
            JsonUtility.FromJsonOverwrite("{\"_comboDecayAmount\":2}", combo);
            try
            {
                using (var game = new Game())
                {
                    float reached = 0f;
                    game.Run("tap");
                    // The time of the latest landing is recorded, so the decay can be checked
                    // relative to it.
                    Player.Ref.ReachedPlanet += () => reached = Time.time;
                    game.Run("wait 0.5", "tap", "wait 0.5", "tap", "wait 0.5", "tap", "wait 0.5");
                    Assert.Equal(4, Player.Ref.ComboCount);

                    // Stepping at 60 fps up to 0.95 s after the landing leaves the combo at 4. The
                    // next 0.1 s drops it by 2, so the decay period ends somewhere between those
                    // times.
                    while (Time.time < reached + 0.95f)
                        Host.Step(1f / 60f);
                    Assert.Equal(4, Player.Ref.ComboCount);
                    game.Run("wait 0.1");
                    Assert.Equal(2, Player.Ref.ComboCount);
                    // One more period would give 2 − 2 = 0, but the combo stops at 1.
                    game.Run("wait 1");
                    Assert.Equal(1, Player.Ref.ComboCount);
                }
            }
            finally
            {
                JsonUtility.FromJsonOverwrite("{\"_comboDecayAmount\":1}", combo);
            }
        }

        /// <summary>
        /// Rows: every condition met, too few planets without a shield, a shield already in the
        /// galaxy, and a player who already has a shield.
        /// </summary>
        [Theory]
        [InlineData(10, 0, 0, true)]
        [InlineData(2, 0, 0, false)]
        [InlineData(10, 1, 0, false)]
        [InlineData(10, 0, 1, false)]
        public void ShieldSpawn_NeedsPlanetsWithoutOne_RoomInTheGalaxy_AndAPlayerWithout(int planetsWithoutShield, int shieldsInGalaxy, int playerShields, bool spawned)
        {
            using (new Game())
            {
                var map = MapController.Ref;
                // The private counters are set through reflection so each condition can be tested
                // on its own.
                Field(map, "planetsWithoutShield", planetsWithoutShield);
                Field(map, "shieldsInCurrentGalaxy", shieldsInGalaxy);
                Field(Player.Ref, "shieldCount", playerShields);

                // The private spawn attempt is called on the current slot. A spawn adds one to the
                // galaxy's shield count and creates an Enemy tagged Shield.
                var trySpawn = typeof(MapController).GetMethod("TrySpawnShield", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.Equal(spawned, trySpawn.Invoke(map, new object[] { map.CurrentSlot }));
                Assert.Equal(shieldsInGalaxy + (spawned ? 1 : 0), Field(map, "shieldsInCurrentGalaxy"));
                Assert.Equal(spawned, UnityEngine.Object.FindObjectsOfType<Enemy>().Any(enemy => enemy.CompareTag("Shield")));
            }
        }
    }
}
