/*
 * The start: plays the engine's part for the game from the command line. It registers the prefabs and scenes,
 * loads "Core", runs frames of 1/60 s and feeds the game the input lines read from standard input:
 *   tap | wait SECONDS | click NAME | key escape | ad finished|skipped|failed | send pause|resume|restart|clear
 *   dev NAME | status
 * PlayerPrefs are kept in the file named by the first argument (or ORBIA_PREFS, else ./orbia-prefs.json),
 * so a second launch sees the first one's best score and sessions. ORBIA_SEED sets the random seed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Core;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Score;
using CalsaLio.Settings.ClearData;
using CalsaLio.Strange;
using CalsaLio.Windows;
using Orbia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    public static class Program
    {
        private const float FRAME = 1f / 60f;

        public static void Main(string[] args)
        {
            Host.PrefsFile = Path.GetFullPath(args.FirstOrDefault() ?? Environment.GetEnvironmentVariable("ORBIA_PREFS") ?? "orbia-prefs.json");
            UnityEngine.Random.InitState(int.TryParse(Environment.GetEnvironmentVariable("ORBIA_SEED"), out int seed) ? seed : 1);

            Scenes.Register();
            SceneManager.LoadScene("Core");
            Wait(1f);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;

                Console.WriteLine("> " + line);
                try
                {
                    Execute(line);
                }
                catch (Exception exception)
                {
                    Console.WriteLine("! " + exception.Message);
                }
            }

            PlayerPrefs.Save();
        }

        // One input line, as the start reads it (the tests drive the game by the same lines).
        public static void Execute(string line) => Run(line.Split(new[] { ' ' }, 2));

        private static void Run(string[] command)
        {
            string argument = command.Length > 1 ? command[1].Trim() : "";

            switch (command[0])
            {
                case "tap":
                    Host.PointerDown(new Vector2(Screen.width / 2f, Screen.height / 2f));
                    Host.Step(FRAME);
                    Host.PointerUp();
                    Host.Step(FRAME);
                    break;
                case "wait":
                    Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "click":
                    Click(argument);
                    break;
                case "key" when argument == "escape":
                    Host.KeyUp(KeyCode.Escape);
                    Host.Step(FRAME);
                    break;
                case "ad":
                    StandInAdsProviderService.NextResult = (AdResult)Enum.Parse(typeof(AdResult), argument, true);
                    break;
                case "send":
                    Send(argument);
                    Host.Step(FRAME);
                    break;
                case "dev":
                    HApi.Development.CustomDevActions[argument]();
                    Host.Step(FRAME);
                    break;
                case "status":
                    Status();
                    break;
                default:
                    throw new ArgumentException("unknown input: " + string.Join(" ", command));
            }
        }

        private static void Wait(float seconds)
        {
            for (int frames = Mathf.RoundToInt(seconds / FRAME); frames > 0; frames--)
                Host.Step(FRAME);
        }

        // A press on the named object: its button, or whatever handles the pointer click there.
        private static void Click(string name)
        {
            var target = UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.name == name);
            var handler = target != null ? target.GetComponent<IPointerClickHandler>() : null;
            if (handler == null)
                throw new ArgumentException("nothing to click named " + name);

            handler.OnPointerClick(new PointerEventData(EventSystem.current) { position = target.position });
            Host.Step(FRAME);
        }

        // The signals that the game's pause, game-over and settings screens (not part of this code) would send; the
        // restart button also asks for the interstitial.
        private static void Send(string signal)
        {
            Type type = signal == "pause" ? typeof(GamePauseSignal)
                : signal == "resume" ? typeof(GameResumeSignal)
                : signal == "restart" ? typeof(GameRestartSignal)
                : signal == "clear" ? typeof(ClearDataSignal)
                : throw new ArgumentException("unknown signal: " + signal);

            if (type == typeof(GameRestartSignal))
                GameController.Ref.PlayInterstitialAd();

            ((HSignal)HContext.GetContext<CoreContext>().injectionBinder.GetInstance(type)).Dispatch();
        }

        private static void Status()
        {
            var score = HContext.GetContext<CoreContext>().injectionBinder.GetInstance<IScoreModel>();
            var game = GameController.Ref;
            string state = !game.IsGameStarted ? "ready" : game.IsPaused ? "paused" : game.IsSkippingLevels ? "skipping"
                : !game.IsLost ? "playing" : UnityEngine.Object.FindObjectOfType<ContinueButton>() ? "continue offered" : "lost";
            var popups = UnityEngine.Object.FindObjectsOfType<Text>().Where(text => text.transform.root.name == "Popups").Select(text => text.text);
            var windows = UnityEngine.Object.FindObjectsOfType<Window>().Select(window => window.GetType().Name);

            Console.WriteLine($"[status] score={score.CurrentScore} best={HApi.Gameplay.GetBestScore()} coins={HApi.Economy.GetSoftCurrency()} " +
                              $"combo=x{Player.Ref.ComboCount} shield={Player.Ref.ShieldCount} state={state} popups=[{string.Join(", ", popups)}] windows=[{string.Join(", ", windows)}]");
        }
    }
}
