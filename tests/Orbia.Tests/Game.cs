/*
 * One boot of the game for a test: the start's own scenes, "Core" loaded and run for a second as the start does,
 * then driven by the start's input lines. Dispose tears the boot down, with the statics that would leak into the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Audio.Commands;
using CalsaLio.Back;
using CalsaLio.Core;
using CalsaLio.Strange;
using Example;
using Orbia.Singletons;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Orbia.Tests
{
    public sealed class Game : IDisposable
    {
        // Taps that lose the first game within 2 s (no continue offer), and within 4 s (continue offered).
        public static readonly string[] QuickLoss = { "tap", "wait 0.3", "tap", "wait 1.5" };
        public static readonly string[] LongLoss = { "tap", "wait 0.5", "tap", "wait 0.5", "tap", "wait 0.5", "tap", "wait 0.5", "tap", "wait 1.5" };

        public readonly List<string> Log = new List<string>();

        // beforeBoot sets what an earlier launch would have saved (PlayerPrefs).
        public Game(Action beforeBoot = null)
        {
            UnityEngine.Random.InitState(1);
            Debug.Logged += OnLogged;
            beforeBoot?.Invoke();
            Scenes.Register();
            SceneManager.LoadScene("Core");
            Run("wait 1");
        }

        public static T Get<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();

        public static T Find<T>(string name = null) where T : Component =>
            UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => name == null || c.name == name);

        public Game Run(params string[] lines)
        {
            foreach (var line in lines)
                Program.Execute(line);
            return this;
        }

        public bool Logged(string text) => Log.Any(line => line.Contains(text));

        private void OnLogged(string type, string message) => Log.Add(type + ": " + message);

        public void Dispose()
        {
            Debug.Logged -= OnLogged;
            Host.Reset();
            Host.PrefsFile = null;
            StandInAdsProviderService.NextResult = AdResult.Finished;
            SetStatic(typeof(BackManager), "coroutine", null);
            SetStatic(typeof(HAdSoundCommand), "lastMusicSetting", null);
            SetStatic(typeof(Singleton<Pool>), "initialized", false);
        }

        private static void SetStatic(Type type, string field, object value) =>
            type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
    }
}
