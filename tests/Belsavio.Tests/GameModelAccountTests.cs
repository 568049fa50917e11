/*
 * Each test hands GameModelTests.Run a body that calls a child model, then checks both what the
 * call returned and the repository or child state it changed. A call that answers correctly but
 * leaves the state unchanged fails, and so does the reverse.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Children;
using Xunit;

namespace Belsavio.Tests
{
    // Account, sync, announcement, option, profile and serial code jobs, as the pages call them over the mock server.
    [Collection("GameModel")]
    public class GameModelAccountTests
    {
        [Fact]
        public Task RegistersAndChangesThePortableAccount() => GameModelTests.Run(async game =>
        {
            var account = game.PortableAccount;
            Assert.False(account.IsPortableAccountRegistered);
            await account.RegisterPortableAccountAsync(new PortableAccount("hero01", "secret"));
            Assert.True(account.IsPortableAccountRegistered);
            Assert.Equal("hero01", (await account.GetPortableAccountAsync()).Id);
            await account.ChangePortableAccountIdAsync("hero02");
            await account.ChangePortableAccountPasswordAsync("secret2");
            Assert.Equal("hero02", (await account.GetPortableAccountAsync()).Id);
            // Changing the id also rewrites the newest login history entry, which keeps the
            // current login token.
            var history = game.LoginHistory.Histories.First();
            Assert.Equal(("hero02", game.Login.LoginToken), (history.PortableAccountId, history.LoginToken));
        });

        [Fact]
        public Task PollsAndSynchronizes() => GameModelTests.Run(async game =>
        {
            // Waits for one poll to finish before the explicit synchronization.
            await game.Polling.Polled.FirstAsync();
            await game.SynchronizeAsync(true);
            Assert.Equal("ワールド１", game.Repository.World.Item.Name);
        });

        // Opening an announcement marks it read and recounts the unread ones from the announcement info.
        [Fact]
        public Task ReadsAnAnnouncement() => GameModelTests.Run(async game =>
        {
            var announcement = game.Announcement;
            var outlines = (await announcement.GetAnnouncementOutlinesAsync(CancellationToken.None)).Outlines;
            Assert.DoesNotContain(outlines, x => x.IsRead);
            var id = outlines[0].Id;
            // The detail's outline still shows the state from before opening: unread.
            Assert.False((await announcement.GetAnnouncementDetailAsync(id, CancellationToken.None)).Outline.IsRead);
            // Opening one drops the unread count by one; for example, 5 outlines leave 4 unread.
            Assert.Equal(outlines.Length - 1, announcement.UnreadCount);
            Assert.True((await announcement.GetAnnouncementOutlinesAsync(CancellationToken.None)).Outlines.Single(x => x.Id == id).IsRead);
        });

        // The announcement page's list: a load that was cancelled is made again by the next call.
        [Fact]
        public Task ACancelledLoadOfTheAnnouncementListIsMadeAgain() => GameModelTests.Run(async game =>
        {
            var page = new Belsavio.Pages.Announcement.AnnouncementGroupModel(game);
            // A token that is already cancelled makes the load throw; ThrowsAnyAsync also accepts
            // subclasses such as TaskCanceledException.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => page.GetAnnouncementOutlinesAsync(new CancellationToken(true)));
            // The failed load is not kept, so the next call with a live token loads the list.
            Assert.NotEmpty((await page.GetAnnouncementOutlinesAsync(CancellationToken.None)).Outlines);
        });

        [Fact]
        public Task SetsTheDailyBarrier() => GameModelTests.Run(async game =>
        {
            var barrier = game.Repository.DailyBarrierInfo;
            // Flipping the current setting makes the assertion prove a change, whichever value the
            // mock starts with.
            var enabled = !barrier.Item.IsEnabled;
            await game.Option.SetDailyBarrierEnabledAsync(enabled);
            await game.Option.UpdateDailyBarrierStartTimeAsync(new TimeOfDay(21, 30, 0));
            // Both calls change the same held DailyBarrierInfo item, which is read after both.
            Assert.Equal((enabled, 21, 30), (barrier.Item.IsEnabled, barrier.Item.StartTime.Hour, barrier.Item.StartTime.Minute));
        });

        [Fact]
        public Task EditsTheProfileTitleAndBlacklist() => GameModelTests.Run(async game =>
        {
            var profile = game.Profile;
            var world = game.Repository.User.Item.HomeWorldId;
            await profile.UpdateProfileCommentAsync("hello");
            Assert.Equal("hello", game.Repository.User.Item.Comment);
            // User 12 is known to the mock, and the lookup in the home world returns that user.
            Assert.Equal(12, (await profile.GetUserForProfileAsync(world, 12, null, CancellationToken.None)).User.Id);
            var title = (await profile.GetMemorialTitlesAsync(world, null)).Last().Outline;
            await profile.UpdateMemorialTitleAsync(title.Id);
            Assert.Equal(title.Id, game.Repository.User.Item.MemorialTitle.Id);
            Assert.True(game.Blacklist.CanAddUser);
            await game.Blacklist.AddBlacklistAsync(12);
            Assert.True(game.Blacklist.IsBlacklisted(12));
            // RemoveBlacklist has no Async suffix, but it returns a task and is awaited like the
            // others.
            await game.Blacklist.RemoveBlacklist(12);
            Assert.False(game.Blacklist.IsBlacklisted(12));
        });

        // No page builds the serial code model: it is joined to the game as GameModel joins its children.
        [Fact]
        public Task SendsASerialCode() => GameModelTests.Run(async game =>
        {
            var serialCode = new SerialCodeModel();
            ChildModelBase.Initialize(game, serialCode);
            await serialCode.SendSerialCodeAsync(1, "ABCD1234");
            // A sent serial code flags the system gift count on the badge as changed.
            Assert.True(game.Badge.IsSystemGiftCountChanged);
        });
    }
}
