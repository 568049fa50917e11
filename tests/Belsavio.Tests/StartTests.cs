using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Belsavio.Common;
using Belsavio.Common.Profile;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Alliance;
using Belsavio.Pages.ChargeCoinShop;
using Belsavio.Pages.City;
using Belsavio.Pages.Field;
using Belsavio.Pages.Mission;
using Belsavio.Pages.Others;
using Belsavio.Pages.Profile;
using Belsavio.Pages.Startup;
using Belsavio.Pages.Valiant;
using Belsavio.ResourceModel;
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

        /// <summary>The GameObject that a typed line names, as Player finds it.</summary>
        static GameObject Find(string line) => (GameObject)Program.GetMethod("Find", BindingFlags.Static | BindingFlags.NonPublic,
            null, new[] { typeof(string) }, null).Invoke(null, new object[] { line });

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

        static readonly Type MainScene = typeof(BootstrapPage).Assembly.GetType("Belsavio.Pages.MainScene");

        /// <summary>
        /// Player's start on a device that prepare sets up, once what an earlier start left is gone (the device's data;
        /// its scene, which the first frame's scene load replaces and MainScene.Current keeps): the frames run until the
        /// title page's start button is there. The game that MainScene builds, not logged in yet. As in Player, the thread
        /// has no context of its own (the program's fire-and-forget work is not the test's to wait for), and the frames
        /// leave the engine's on it: the test's scope gives xunit's back as the test returns.
        /// </summary>
        static GameModel Start(Action prepare)
        {
            PlayerPrefs.DeleteAll();
            foreach (var dir in Directory.GetDirectories(Application.persistentDataPath)) Directory.Delete(dir, true);
            prepare();
            SceneManager.Register("_Base", () => Invoke("BaseScene"));
            new GameObject("BootstrapPage").AddComponent<BootstrapPage>();
            PlayerLoop.Frame();
            MainScene.GetField("_current", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Assert.True(RunFrames(() => GameObject.Find("_startButton") != null, 60), "the title page's start button");
            var game = (GameModel)MainScene.GetField("_game", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainScene.GetProperty("Current").GetValue(null));
            Assert.False(game.Login.IsLoggedIn);
            return game;
        }

        /// <summary>A device that was used before: its language picked and its user registered with the mock.</summary>
        static void ReturningDevice()
        {
            PlayerPrefs.SetString("I2 Language", "English");
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Login"));
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "Login", "LoginToken.dat"), "dummy login token");
        }

        [Fact]
        public void TheFramesReachTheTitlePageOverTheMockAndItsStartButtonLogsIn()
        {
            using var device = new SynchronizationContextScope(null);
            var game = Start(ReturningDevice);
            // The page group navigator shows each page with its data context.
            var navigator = (PageGroupNavigator)MainScene.GetProperty("GroupNavigator").GetValue(MainScene.GetProperty("Current").GetValue(null));
            object cityData = null, loaded = null;
            navigator.PageDataContextChanged.Subscribe(e => { if (e.Page is CityPage) cityData = e.DataContext; });
            navigator.PageLoaded.Subscribe(e => loaded = e.Page);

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
            // The page finishes its start and waits for taps.
            Assert.True(RunFrames(() => loaded is CityPage, 60), "the City page started");
            // Its music is a cue sheet packaged in the streaming assets, which loads as its file there.
            var assets = (AssetManager)MainScene.GetProperty("AssetManager").GetValue(MainScene.GetProperty("Current").GetValue(null));
            var music = assets.Sounds.LoadAsync<string>("BGM/City");
            Assert.True(RunFrames(() => music.IsCompleted, 30), "the City page's music");
            Assert.Equal("Sounds/BGM/City.acb", music.Result);

            // README's lines from the City page: the side menu's field-boss help opens the Alliance group's page, whose
            // return button brings the City page back (the button shows while the mock's badge is above zero: tapped
            // once a second while it is there).
            TapUntil("_bossHelpButton", () => loaded is AllianceFieldBossHelpRequestPage);
            Assert.Equal("Alliance", navigator.CurrentGroupKey);
            TapUntil("_returnButton", () => loaded is CityPage);
            Assert.Equal("City", navigator.CurrentGroupKey);

            // The header's coin button opens the coin shop, whose purchase-detail button (the first of its content
            // buttons) shows the mock's purchase details in a message dialog: it starts (its buttons are the ones its
            // code casts them to), its positive button closes it, and the page's close button brings the City page back.
            TapUntil("_chargeCoinButton", () => loaded is ChargeCoinShopPage);
            TapUntil("_contentButtons", () => UnityEngine.Object.FindObjectOfType<CommonDialog>()?.PositiveButton is CommonButton { Name: "PositiveButton" });
            TapUntil("_positiveButton", () => UnityEngine.Object.FindObjectOfType<CommonDialog>() == null);
            TapUntil("_closeButton", () => loaded is CityPage);

            // The profile dialog, closed by its close button, leads to the page it was shown for (the profile editing page;
            // its other buttons name theirs: its menu, the alliance's), whose comment button opens a text input dialog: a
            // typed line puts the comment into its input field, and its OK button (the second of its footer buttons,
            // named by its place) sends it to the mock; the confirmation's button and the page's return button go back.
            TapUntil("_powerButton", () => UnityEngine.Object.FindObjectOfType<ProfileDialog>() != null);
            TapUntil("_closeButton", () => loaded is ProfileEditingPage);
            TapUntil("_commentChangeButton", () => UnityEngine.Object.FindObjectOfType<CommonTextInputDialog>() != null);
            Invoke("TypeText", "_textInputField", "A typed comment");
            TapUntil("_footerButtons[1]", () => game.Repository.User.Item.Comment == "A typed comment");
            TapUntil("_positiveButton", () => UnityEngine.Object.FindObjectOfType<CommonDialog>() == null);
            TapUntil("_returnButton", () => loaded is CityPage);

            // The City's quest button opens the mission page, whose start finishes: its tab list holds a toggle for each
            // tab its code reaches (an index by Array.IndexOf over its static list of mission types), and the second
            // toggle switches to the quests; its return button brings the City page back.
            TapUntil("_questButton", () => loaded is MissionPage);
            TapUntil("_tabToggles[1]", () => ((MissionPage)loaded).ViewModel.SelectedMissionType == MissionType.Quest);
            TapUntil("_returnButton", () => loaded is CityPage);

            // A building's menu: the academy (the mock's place 14, the City's item of order 13) opens its menu dialog, whose
            // research choice (its first own menu, on the third of its buttons) opens the Research group's page, which
            // finishes its start; its tree entry opens the research tree, whose node (shown once the tree's scroll is
            // sized) opens the upgrade dialog, whose first footer button starts the research: the mock takes it as a
            // research job, and the group closes, which brings the City page back.
            TapUntil("13/_hitAreaButton", () => UnityEngine.Object.FindObjectOfType<CityBuildingMenuDialog>() != null);
            TapUntil("_menuButtons[2]", () => loaded is Belsavio.Pages.Research.ResearchPage);
            Assert.Equal("Research", navigator.CurrentGroupKey);
            TapUntil("_contentButton", () => loaded is Belsavio.Pages.Research.ResearchTreePage);
            TapUntil("_nodeButton", () => UnityEngine.Object.FindObjectOfType<AbilityUpgradeDialog>() != null);
            TapUntil("_footerButtons[0]", () => game.Jobs.Jobs.OfType<JobResearch>().Any(j => j.TreeId == 1 && j.NodeId == 1));
            Assert.True(RunFrames(() => loaded is CityPage, 60), "the City page after the research");

            // The footer's hero button opens the Valiant group's page (the hero's, or the sealed or captured hero's when the
            // mock's opening scene took the hero), which finishes its start; the footer's city button brings the City page
            // back. The profile dialog's hero button leads to the same group. The footer's city/field button offers the other
            // place as soon as the navigator has moved to a group: its taps stop there, so no later tap sends it back.
            loaded = null;
            TapUntil("_valiantButton", () => loaded is ValiantPage or ValiantSealedPage or ValiantCapturedPage);
            Assert.Equal("Valiant", navigator.CurrentGroupKey);
            TapUntil("_navigateButton", () => navigator.CurrentGroupKey == "City");
            Assert.True(RunFrames(() => loaded is CityPage, 60), "the City page from the hero's");
            TapUntil("_powerButton", () => UnityEngine.Object.FindObjectOfType<ProfileDialog>() != null);
            loaded = null;
            TapUntil("_heroButton", () => loaded is ValiantPage or ValiantSealedPage or ValiantCapturedPage);
            Assert.Equal("Valiant", navigator.CurrentGroupKey);
            TapUntil("_navigateButton", () => navigator.CurrentGroupKey == "City");
            Assert.True(RunFrames(() => loaded is CityPage, 60), "the City page from the profile's hero page");

            // The footer's button opens the world map (the Field group), whose page finishes its start (its field sized by
            // the page panel, its ground sprites from the field atlas, its cells and marches made); the same button on the
            // world map brings the City page back.
            loaded = null;
            TapUntil("_navigateButton", () => navigator.CurrentGroupKey == "Field");
            Assert.True(RunFrames(() => loaded is FieldPage, 60), "the world map started");
            GatherFromAResourceCell(game);
            loaded = null;
            // The march's detail dialog is still open, and the City page comes once it has closed: the taps stop as soon as the
            // navigator has moved to it, so no later tap sends it back to the world map.
            TapUntil("_navigateButton", () => navigator.CurrentGroupKey == "City");
            Assert.True(RunFrames(() => loaded is CityPage, 60), "the City page again");
        }

        /// <summary>
        /// On the world map, a resource cell that no one gathers (the mock's rolled gatherers finish within a minute of the
        /// cell's first showing) is tapped, by its place among the cells' namesakes as `?` lists it: its detail dialog's
        /// first menu button (Collect) opens the march dialog, whose buttons send all the soldiers, and the mock records
        /// the gather march to the cell.
        /// </summary>
        static void GatherFromAResourceCell(GameModel game)
        {
            FieldCellContent Free() => UnityEngine.Object.FindObjectsOfType<FieldCellContent>()
                .FirstOrDefault(c => c.DataContext is CellContentModel { Detail: FieldDetailResource { Job: null } });
            Assert.True(RunFrames(() => Free() != null, 90), "a resource cell that no one gathers");
            var cell = Free();
            var position = ((CellContentModel)cell.DataContext).ModelPosition;
            var hits = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.name == "_hitAreaButton").ToList();
            TapUntil("_hitAreaButton[" + hits.IndexOf(cell.HitAreaButton.gameObject) + "]", () => UnityEngine.Object.FindObjectOfType<FieldDetailDialog>() != null);
            TapUntil("_menuButtons[0]", () => UnityEngine.Object.FindObjectOfType<FieldMarchDialog>() != null);
            // The dialog's buttons do their work once its model is bound: all the soldiers, then the march, once a second.
            var taps = Stopwatch.StartNew();
            Assert.True(RunFrames(() =>
            {
                if (taps.Elapsed.TotalSeconds >= 1 && Find("_marchButton") != null)
                {
                    Invoke("Click", "_allSoldiersButton");
                    Invoke("Click", "_marchButton");
                    taps.Restart();
                }
                return game.Jobs.Jobs.OfType<JobMarch>().Any(j => j.MarchType == MarchType.Collection && j.Destination == position);
            }, 60), "_marchButton");
        }

        /// <summary>Taps the object once a second while it is there, until the condition holds.</summary>
        static void TapUntil(string name, Func<bool> until)
        {
            var taps = Stopwatch.StartNew();
            Assert.True(RunFrames(() =>
            {
                // No tap once what it waits for is there: a later tap could undo it.
                if (until()) return true;
                if (taps.Elapsed.TotalSeconds >= 1 && Find(name) != null)
                {
                    Invoke("Click", name);
                    taps.Restart();
                }
                return false;
            }, 60), name);
        }

        // The profile dialog closes with the key of the button tapped, and the profile navigator answers that key's group:
        // its hero button, the Valiant group, with its model for the user shown.
        [Fact]
        public void TheProfileDialogsHeroButtonLeadsTheProfileNavigatorToTheValiantGroup()
        {
            using var device = new SynchronizationContextScope(null);
            var game = Start(ReturningDevice);
            var scene = (Belsavio.Pages.MainScene)MainScene.GetProperty("Current").GetValue(null);
            TapUntil("_startButton", () => scene.GroupNavigator.CurrentPage is CityPage);
            var shown = new Belsavio.Controls.ProfileNavigator(scene, game)
                .ShowAsync(game.Repository.User.Item, ProfileDialogModel.MenuMode.VisibleAllianceButton, CancellationToken.None);
            TapUntil("_heroButton", () => shown.IsCompleted);
            Assert.Equal("Valiant", shown.Result.Key);
            Assert.IsType<ValiantGroupModel>(shown.Result.GroupModel);
        }

        // The alliance page opens with no management menu; its management button shows the menu, whose plain close keeps
        // the page, and the button shows it again.
        [Fact]
        public void TheAlliancePagesManagementMenuClosedKeepsThePage()
        {
            using var device = new SynchronizationContextScope(null);
            var game = Start(ReturningDevice);
            var scene = (Belsavio.Pages.MainScene)MainScene.GetProperty("Current").GetValue(null);
            object loaded = null;
            scene.GroupNavigator.PageLoaded.Subscribe(e => loaded = e.Page);
            TapUntil("_startButton", () => loaded is CityPage);
            var created = game.Alliance.CreateAllianceAsync("Knights", "KN", "welcome", 1, "en", null);
            Assert.True(RunFrames(() => created.IsCompleted, 30), "the alliance");
            TapUntil("_allianceButton", () => loaded is AlliancePage);
            AllianceManagementMenuDialog Menu() => UnityEngine.Object.FindObjectOfType<AllianceManagementMenuDialog>();
            RunFrames(() => Menu() != null, 2);
            Assert.Null(Menu());

            TapUntil("_managementButton", () => Menu() != null);
            TapUntil("_closeButton", () => Menu() == null);
            RunFrames(() => scene.GroupNavigator.CurrentPage != loaded, 2);
            Assert.Same(loaded, scene.GroupNavigator.CurrentPage);
            TapUntil("_managementButton", () => Menu() != null);
        }

        // The game options are kept as their page is left: a push notification mode tapped on the options page's
        // notification tab (its first row, attacks on the player: its third toggle, Off) is saved as the Others group's
        // navigator leaves the page for the group's first (the page's DisposeAsync), and the mock holds it.
        [Fact]
        public void AGameOptionChangedOnItsPageIsSavedAsThePageIsLeft()
        {
            using var device = new SynchronizationContextScope(null);
            var game = Start(ReturningDevice);
            var navigator = ((Belsavio.Pages.MainScene)MainScene.GetProperty("Current").GetValue(null)).GroupNavigator;
            TapUntil("_startButton", () => navigator.CurrentPage is CityPage);
            TapUntil("_othersButton", () => navigator.CurrentPage is OthersPage);
            TapUntil("_gameOptionButton", () => navigator.CurrentPage is OthersGameOptionPage && game.Option.HasPushNotificationSettings);
            // The page loads the settings twice, for itself and for its view, within a second of each other.
            RunFrames(() => false, 3);
            TapUntil("_tabToggles[2]", () => Find("_modeToggles[2]") != null);
            Invoke("Click", "_modeToggles[2]");
            TapUntil("_returnButton", () => navigator.CurrentPage is OthersPage);
            var saved = game.Option.GetPushNotificationSetting();
            Assert.True(RunFrames(() => saved.IsCompleted, 10), "the mock's settings");
            Assert.Equal(PushNotificationEnabledMode.Off, saved.Result.Settings.Single(x => x.Type == PushNotificationCategoryType.AttackToPlayer).EnableMode);
        }

        // The account page's Facebook button, whose login fails (the stand-in signs nobody in), shows the login's error, as
        // the title page's Facebook button does.
        [Fact]
        public void AFailedFacebookLoginOnTheAccountPageShowsItsError()
        {
            using var device = new SynchronizationContextScope(null);
            Start(ReturningDevice);
            var navigator = ((Belsavio.Pages.MainScene)MainScene.GetProperty("Current").GetValue(null)).GroupNavigator;
            TapUntil("_startButton", () => navigator.CurrentPage is CityPage);
            TapUntil("_othersButton", () => navigator.CurrentPage is OthersPage);
            TapUntil("_accountButton", () => navigator.CurrentPage is OthersAccountPage);
            TapUntil("_facebookAccountButton", () => UnityEngine.Object.FindObjectOfType<CommonDialog>() != null);
        }

        [Fact]
        public void ANewDevicePicksALanguageAgreesToTheTermsAndSummonsTheFirstHero()
        {
            using var device = new SynchronizationContextScope(null);
            var game = Start(() => { });

            // The lines README lists, in order; each is typed once a second while its object is there (before its
            // view waits for the tap, a tap does nothing), until the hero is recorded: the first card, English.
            var lines = new[] { "_startButton", "_languageListView[1]", "_agreeButton", "_heroContents", "_summonButton" };
            var taps = Stopwatch.StartNew();
            Assert.True(RunFrames(() =>
            {
                if (taps.Elapsed.TotalSeconds >= 1)
                {
                    foreach (var line in lines)
                        if (GameObject.Find(line) != null) Invoke("Click", line);
                    taps.Restart();
                }
                return game.Login.IsLoggedIn && game.Repository.FirstValiantTemplateId.Item != 0;
            }, 90), "a first hero");
            var first = new StartupHeroSelectionViewModel(game.Valiant.InitialValiantTemplateMasters, game.Option).ContentModels[0];
            Assert.Equal(first.Result.TemplateId, game.Repository.FirstValiantTemplateId.Item);
            Assert.Equal("en", I2.Loc.LocalizationManager.CurrentLanguageCode);
        }
    }
}
