/*
 * Checks two things against the engine's main thread. First, how one dialog manager routes a back
 * key across two dialog groups: the front dialog may refuse to close, and the dialogs behind it
 * wait their turn. Second, how the scene's exception handler holds an error that was raised before
 * any game existed, then sends it to the mock server's log once a game has logged in and the crash
 * report is flushed. Dialog tasks finish through continuations, so the test pumps frames until
 * they complete.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using TaskNavigation.GroupNavigation;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using WelneLio;
using Xunit;

namespace Belsavio.Tests
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel, so every Engine test gets the player
    /// loop to itself.
    /// </summary>
    [Collection("Engine")]
    public class PagesRootTests
    {
        public class NoticeModel { }

        /// <summary>
        /// DataContextType ties each dialog to its model type, so showing a NoticeModel brings up a
        /// NoticeDialog; the test depends on this when it casts what was shown.
        /// </summary>
        [DataContextType(typeof(NoticeModel))]
        public class NoticeDialog : DialogBase { }

        public class BusyModel { }

        [DataContextType(typeof(BusyModel))]
        public class BusyDialog : DialogBase
        {
            /// <summary>
            /// Writes CanCloseExternally, which the back key checks before it closes this dialog;
            /// the test flips it between presses.
            /// </summary>
            public bool Closable { set { CanCloseExternally = value; } }
        }

        [Fact]
        public void TheBackKeyClosesTheFrontDialogOfTheScenesGroupsOnlyWhenItAllows()
        {
            // Continuations posted during the test run on the player loop's main thread, and only
            // when PlayerLoop.Frame is called.
            using var engine = new SynchronizationContextScope(PlayerLoop.MainThread);
            var backKey = new Subject<Null>();
            // The back key subject is the only input the manager gets here.
            var manager = new DialogManager(backKey, null);
            var shown = new List<DialogBase>();
            // The busy dialog is shown first in the group made with 10, and the notice later in
            // the one made with 1, yet the back key reaches the busy dialog first: that group is
            // in front.
            var page = manager.Create(null, null, CancellationToken.None, 1);
            var scene = manager.Create(null, null, CancellationToken.None, 10);
            // Both groups report into one list in call order, so shown[0] is the busy dialog and
            // shown[1] the notice.
            page.DialogShowing.Subscribe(shown.Add);
            scene.DialogShowing.Subscribe(shown.Add);
            Assert.False(manager.IsShowing);

            var busy = scene.ShowModalDialogAsync(new BusyModel());
            var notice = page.ShowModalDialogAsync(new NoticeModel());
            ((BusyDialog)shown[0]).Closable = false;
            // While the front dialog refuses, the manager reports that it can't close externally,
            // and the press closes nothing, not even the notice behind.
            backKey.OnNext(null);
            Assert.False(manager.CanCloseExternally);
            Assert.False(shown[0].IsClosed || shown[1].IsClosed);

            ((BusyDialog)shown[0]).Closable = true;
            // Once the front dialog allows it, one press closes that dialog only.
            backKey.OnNext(null);
            Assert.True(shown[0].IsClosed);
            Assert.False(shown[1].IsClosed);
            // The dialog's task ends through a continuation, so frames are pumped until it does,
            // for at most 1000 frames.
            for (var i = 0; i < 1000 && !busy.IsCompleted; i++) { PlayerLoop.Frame(); Thread.Sleep(1); }

            // The next press now reaches the notice, and once its task ends no dialog is showing.
            backKey.OnNext(null);
            for (var i = 0; i < 1000 && !notice.IsCompleted; i++) { PlayerLoop.Frame(); Thread.Sleep(1); }
            Assert.False(manager.IsShowing);
        }
    }

    // The scene's error handler over the mock server.
    [Collection("GameModel")]
    public class PagesRootGameTests
    {
        // An unexpected error raised while there is no game yet is held, and sent to the server's log when the
        // scene flushes the crash report after login.
        [Fact]
        public async Task SendsAnErrorRaisedBeforeTheGameOnceLoggedIn()
        {
            // The handler reads the game through this closure, so it sees the game assigned after
            // login.
            GameModel game = null;
            var handler = new ExceptionHandler(new PageGroupNavigator(), () => game, null, "test", null, null, null);
            // No game exists yet, so the error is held instead of sent.
            handler.SendUnexpectedExceptionLog(new InvalidOperationException("raised before the game"));
            game = await GameModelTests.LogInAsync();
            try
            {
                // The request stream is subscribed before the flush so the request can't be
                // missed; FirstAsync takes the first LogUnexpectedException request.
                var sent = game.ApiFactory.Api.Requesting.FirstAsync(x => x.MethodName == "LogUnexpectedException").ToTask();
                handler.FlushCrashReport();
                // WaitAsync bounds the wait with the shared timeout; the request content is cast
                // to read the log that was sent.
                var log = ((LogUnexpectedExceptionRequest)(await sent.WaitAsync(GameModelTests.Timeout)).RequestContent).Log;
                Assert.Contains(log.Items, x => x.Message.Contains("raised before the game"));
            }
            finally { game.Dispose(); }
        }
    }
}
