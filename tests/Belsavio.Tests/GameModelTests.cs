/*
 * Builds a GameModel the way the running game does and logs it in, giving the other test classes
 * Run, which hands a registered user with a chosen hero to a job and always disposes the model.
 * CreateGameModel reads the shipped Config and uses a fresh temporary storage folder per call, so
 * no login token carries over between tests. LogInAsync then answers the startup progress, with an
 * optional hook between creation and login. Both the login and the job are bounded by the shared
 * Timeout.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Login.Progress;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Binary;
using GeneratedCommon.Serialization.Json;
using TaskInteraction;
using UnityEngine;
using WelneLio.Storage;
using WelneLio.Unity.Common;
using Xunit;

namespace Belsavio.Tests
{
    // GameModel starts and disposes the shared LibMrs manager and the engine's statics: run alone.
    [CollectionDefinition("GameModel", DisableParallelization = true)]
    public class GameModelCollection { }

    [Collection("GameModel")]
    public class GameModelTests
    {
        /// <summary>
        /// Bounds both the login and each job, so a stuck wait fails with a timeout instead of
        /// hanging the run.
        /// </summary>
        internal static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        // As MainScene and GameModelCreator build it, over the mock server the shipped Config names.
        internal static GameModel CreateGameModel()
        {
            var config = new JsonSerializerFactory().DeserializeFromString<GameConfig>(Resources.Load<TextAsset>("Config/Config").text);
            // Stops at once if the shipped Config targets anything but Mock, since every test
            // depends on that server's answers.
            Assert.Equal("Mock", config.ResourceTarget);
            // A new Guid folder per model keeps each test's storage, and the login storage opened
            // under it, apart from the others.
            var storage = new LocalFolderStorage(Path.Combine(Path.GetTempPath(), "GameModelTests", Guid.NewGuid().ToString()));
            var appInfo = new ApplicationInfo(() => "en", "test", Task.FromResult<string>(null), default(ClientPlatformType), "test", null);
            return new GameModel(config, appInfo, storage, new LocalFolderKeyValueStorage(storage.OpenFolder("Login")),
                new Belsavio.Mock.ApiFactory(), new NetworkReachabilityObserver(TimeSpan.FromSeconds(1), new SynchronizationContext()), new MessagePackSerializerFactory());
        }

        // Registers, logs in and picks the first hero, as the startup navigator answers the login's progress.
        internal static async Task<GameModel> LogInAsync(Action<GameModel> beforeLogin = null)
        {
            var game = CreateGameModel();
            // The hook sees the model after it is built and before login starts.
            beforeLogin?.Invoke(game);
            Exception error = null;
            var listener = new Listener<StartupProgress>();
            listener.SetHandler<UserPolicyConfirm>(x => x.Response = true);
            // The error is recorded instead of rethrown; the Assert.Null after the login turns it
            // into a test failure.
            listener.SetHandler<ErrorRaised>(x => error = x.Error);
            // A new user must choose a hero; the first initial template is picked, which
            // RegistersLogsInAndPicksTheFirstHero then finds as FirstValiantTemplateId.
            listener.SetAsyncHandler<InitializeHero>(x => game.Login.InitializeHeroAsync(game.Valiant.InitialValiantTemplateMasters.First().Id));
            await game.Login.AwaitLogin(CancellationToken.None, new SynchronizationContext(), listener, true).WaitAsync(Timeout);
            Assert.Null(error);
            return game;
        }

        // Runs one job on a logged-in game, then disposes it.
        internal static async Task Run(Func<GameModel, Task> job, Action<GameModel> beforeLogin = null)
        {
            var game = await LogInAsync(beforeLogin);
            // Dispose runs even when the job fails or times out, so the next test in the
            // collection starts from a released model.
            try { await job(game).WaitAsync(Timeout); }
            finally { game.Dispose(); }
        }

        [Fact]
        public async Task RegistersLogsInAndPicksTheFirstHero()
        {
            var game = await LogInAsync();
            try
            {
                Assert.True(game.Login.IsLoggedIn);
                Assert.NotNull(game.Login.LoginToken);
                Assert.Equal(game.Valiant.InitialValiantTemplateMasters.First().Id, game.Repository.FirstValiantTemplateId.Item);
            }
            finally { game.Dispose(); }
        }
    }
}
