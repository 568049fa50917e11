using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Belsavio.Models;
using Belsavio.Pages.City;
using SystemAsync;
using TaskNavigation.GroupNavigation;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Belsavio.Tests
{
    /// <summary>
    /// Alone: the GameModel tests' logins use the same device (PlayerPrefs, the login token).
    /// </summary>
    [CollectionDefinition("Start", DisableParallelization = true)]
    public class StartCollection
    {
    }

    /// <summary>
    /// The start as Player joins it: Player's "_Base" (MainScene), BootstrapPage, frames. MainScene and Player's program
    /// are reached by reflection, as Player reaches MainScene.
    /// </summary>
    [Collection("Start")]
    public class StartTests
    {
        static readonly Type Program = Assembly.Load("Player").GetType("Program");

        static void Invoke(string method, params object[] args) =>
            Program.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);

        static bool RunFrames(Func<bool> until, int seconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                if (until()) return true;
                PlayerLoop.Frame();
                Thread.Sleep(16);
            }
            return until();
        }

        [Fact]
        public void TheFramesReachTheTitlePageOverTheMockAndItsStartButtonLogsIn()
        {
            // A device that was used before: its language picked and its user registered with the mock (the language
            // picker's list and the first login's hero cards have no item views over placeholders).
            // As in Player: the program's fire-and-forget work is not the test's to wait for.
            SynchronizationContext.SetSynchronizationContext(null);
            // What other tests left on the device goes first.
            var data = Application.persistentDataPath;
            PlayerPrefs.DeleteAll();
            foreach (var dir in Directory.GetDirectories(data)) Directory.Delete(dir, true);
            PlayerPrefs.SetString("I2 Language", "English");
            Directory.CreateDirectory(Path.Combine(data, "Login"));
            File.WriteAllText(Path.Combine(data, "Login", "LoginToken.dat"), "dummy login token");
            SceneManager.Register("_Base", () => Invoke("BaseScene"));
            new GameObject("BootstrapPage").AddComponent<BootstrapPage>();

            Assert.True(RunFrames(() => GameObject.Find("_startButton") != null, 60), "the title page's start button");
            var mainScene = typeof(BootstrapPage).Assembly.GetType("Belsavio.Pages.MainScene");
            var scene = mainScene.GetProperty("Current").GetValue(null);
            var game = (GameModel)mainScene.GetField("_game", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scene);
            Assert.False(game.Login.IsLoggedIn);
            // The page group navigator shows each page with its data context.
            var navigator = (PageGroupNavigator)mainScene.GetProperty("GroupNavigator").GetValue(scene);
            object cityData = null;
            navigator.PageDataContextChanged.Subscribe(e => { if (e.Page is CityPage) cityData = e.DataContext; });

            // The button is there before the page waits for its tap: it is tapped, once a second, until the page is left.
            var taps = Stopwatch.StartNew();
            Assert.True(RunFrames(() =>
            {
                if (taps.Elapsed.TotalSeconds >= 1 && GameObject.Find("_startButton") != null)
                {
                    Invoke("Click", "_startButton");
                    taps.Restart();
                }
                // A login may ask to accept the terms.
                if (GameObject.Find("_agreeButton") != null) Invoke("Click", "_agreeButton");
                return game.Login.IsLoggedIn;
            }, 60), "logged in");

            // The login goes on to the City page group: its page comes with the group's model.
            Assert.True(RunFrames(() => cityData != null, 60), "the City page");
            Assert.IsType<CityGroupModel>(cityData);
            Assert.Equal("City", navigator.CurrentGroupKey);
        }
    }
}
