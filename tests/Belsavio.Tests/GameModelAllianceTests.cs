/*
 * Tests the alliance child model against the mock: creating and administering an alliance, joining
 * by search or by request, leaving, help, gifts, the board, memorial titles, achievements and the
 * alliance chat. Most tests first call CreateAsync, so the player leads a fresh alliance. The
 * assertions then read the held MyAllianceDetail and the player's HasAlliance flag, which every
 * membership change must keep in step.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Xunit;

namespace Belsavio.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so the GameModel test classes don't
    /// overlap.
    /// </summary>
    [Collection("GameModel")]
    public class GameModelAllianceTests
    {
        /// <summary>
        /// Creates an alliance named Knights, which the player then leads.
        /// </summary>
        static Task CreateAsync(GameModel game) =>
            game.Alliance.CreateAllianceAsync("Knights", "KN", "welcome", 1, "en", null);

        [Fact]
        public Task CreatesAnAllianceAndAdministersIt() => GameModelTests.Run(async game =>
        {
            var alliance = game.Alliance;
            await CreateAsync(game);
            Assert.True(alliance.GetPlayer().HasAlliance);
            Assert.Equal("Knights", alliance.MyAllianceDetail.Item.Name);

            await alliance.UpdateAllianceNameAsync("Lancers");
            await alliance.UpdateAllianceDescriptionAsync("all hands");
            // Both updates show in the held detail, with no fetch in between.
            Assert.Equal(("Lancers", "all hands"), (alliance.MyAllianceDetail.Item.Name, alliance.MyAllianceDetail.Item.Description));

            // A dissolve answers no detail: the held one is dropped with the membership.
            await alliance.DissolveAsync(new AllianceAdministrationDissolve());
            Assert.Null(alliance.MyAllianceDetail.Item);
            Assert.False(alliance.GetPlayer().HasAlliance);
        });

        // Each view that watches the alliance state (MainScene, the side menu, the scene's users) hears the player join.
        [Fact]
        public Task EveryWatcherHearsTheAllianceJoined() => GameModelTests.Run(async game =>
        {
            // Two separate subscriptions are taken before the alliance exists, and both must
            // receive true, so the change reaches every subscriber and not only the first.
            var first = game.Alliance.HasAllianceChanged.FirstAsync().ToTask();
            var second = game.Alliance.HasAllianceChanged.FirstAsync().ToTask();
            await CreateAsync(game);
            Assert.Equal(new[] { true, true }, await Task.WhenAll(first, second));
        });

        [Fact]
        public Task TheLeaderIsRefusedLeavingAndKeepsTheAlliance() => GameModelTests.Run(async game =>
        {
            await CreateAsync(game);
            var detail = game.Alliance.MyAllianceDetail.Item;

            // The creator leads the alliance, and a leader's leave throws
            // InvalidOperationException.
            await Assert.ThrowsAsync<InvalidOperationException>(() => game.Alliance.LeaveAllianceAsync(detail.Id));
            // Same checks reference identity: after the refused leave, the very same detail object
            // is still in place.
            Assert.Same(detail, game.Alliance.MyAllianceDetail.Item);
            Assert.True(game.Alliance.GetPlayer().HasAlliance);
        });

        [Fact]
        public Task AJoinRequestAwaitingApprovalJoinsNothingUntilCancelled() => GameModelTests.Run(async game =>
        {
            var alliance = game.Alliance;
            // An empty search term returns outlines, and the first one that needs approval is
            // taken.
            var closed = (await alliance.SearchAllianceAsync("")).Outlines.First(x => x.RequiresApproval == true);

            // A request to such an alliance returns no detail and changes no membership until it
            // is approved.
            Assert.Null(await alliance.RequestJoinAllianceAsync(closed.Id));
            Assert.Null(alliance.MyAllianceDetail.Item);
            Assert.False(alliance.GetPlayer().HasAlliance);
            Assert.Contains(await alliance.GetAllianceJoinRequestAsync(), x => x.Id == closed.Id);

            // Cancelling removes the request from the pending list.
            await alliance.CancelAllianceJoinRequestAsync(closed.Id);
            Assert.DoesNotContain(await alliance.GetAllianceJoinRequestAsync(), x => x.Id == closed.Id);
        });

        [Fact]
        public Task SearchesJoinsAndLeavesAnAlliance() => GameModelTests.Run(async game =>
        {
            var alliance = game.Alliance;
            var found = (await alliance.SearchAllianceAsync("いの人")).Outlines;
            // The search term matches exactly one alliance, and that alliance takes members
            // without approval.
            var open = Assert.Single(found);

            // Joining an open alliance returns its detail at once and sets the membership.
            var detail = await alliance.RequestJoinAllianceAsync(open.Id);
            Assert.Equal(open.Id, detail.Id);
            Assert.True(alliance.GetPlayer().HasAlliance);

            // Leaving clears both the membership flag and the held detail.
            await alliance.LeaveAllianceAsync(open.Id);
            Assert.False(alliance.GetPlayer().HasAlliance);
            Assert.Null(alliance.MyAllianceDetail.Item);
        });

        [Fact]
        public Task ReceivesAllianceHelp() => GameModelTests.Run(async game =>
        {
            await CreateAsync(game);
            var requests = await game.Alliance.GetAllianceHelpRequestsAsync(CancellationToken.None);
            // A new alliance already has help requests from the mock.
            Assert.NotEmpty(requests.HelpRequests);

            var response = await game.Alliance.ReceiveAllianceHelpAsync(CancellationToken.None);
            // Receiving help reports how many requests were supported, and here that is at least
            // one.
            Assert.True(response.SupportedCount > 0);
        });

        [Fact]
        public Task OpensAllianceGifts() => GameModelTests.Run(async game =>
        {
            await CreateAsync(game);
            var gifts = await game.Alliance.GetAllianceGiftsAsync();
            var id = gifts.Items.First().Id;

            // The answer lists the gifts still unopened and, separately, the ones just opened.
            var left = await game.Alliance.OpenAllianceGiftsAsync(new[] { id });
            Assert.DoesNotContain(left.Items, x => x.Id == id);
            var opened = left.OpenedItems.Single(x => x.Id == id);
            // An opened gift's name comes from the gift master of its MasterId.
            Assert.Equal(game.Masters.GetAllianceGift(opened.MasterId).Name, opened.Name);
        });

        [Fact]
        public Task PostsEditsAndRemovesABoardItem() => GameModelTests.Run(async game =>
        {
            var alliance = game.Alliance;
            await CreateAsync(game);
            await alliance.AddAllianceBoardItemAsync("muster", "at dawn", true);
            // The new item is found again by its subject to learn its id.
            var item = (await alliance.GetAllianceBoardItemsAsync()).Single(x => x.Subject == "muster");

            await alliance.UpdateAllianceBoardItemAsync(item.Id, "muster", "at noon", true);
            // The update keeps the id and replaces the body.
            Assert.Equal("at noon", (await alliance.GetAllianceBoardItemsAsync()).Single(x => x.Id == item.Id).Body);

            await alliance.RemoveAllianceBoardItemAsync(item.Id);
            Assert.DoesNotContain(await alliance.GetAllianceBoardItemsAsync(), x => x.Subject == "muster");
        });

        [Fact]
        public Task ChangesTheMemorialTitleAndReadsAchievements() => GameModelTests.Run(async game =>
        {
            var alliance = game.Alliance;
            await CreateAsync(game);
            var detail = alliance.MyAllianceDetail.Item;
            // Titles are requested by this alliance's world and id, and the first one is chosen.
            var title = (await alliance.GetMemorialTitlesAsync(detail.WorldId, detail.Id)).First();

            // A title change goes through the administration call as a command object.
            await alliance.UpdateMemorialTitleAsync(new AllianceAdministrationChangeMemorialTitle(title.Outline.Id));
            Assert.Equal(title.Outline.Id, alliance.MyAllianceDetail.Item.Outline.MemorialTitle.Id);

            var achievements = await alliance.GetAchievementsAsync(detail.WorldId, detail.Id);
            Assert.NotEmpty(achievements);
        });

        [Fact]
        public Task SendsAChatMessageToTheAllianceGroup() => GameModelTests.Run(async game =>
        {
            await CreateAsync(game);
            // Creating the alliance adds exactly one alliance chat group.
            var group = game.Chat.Groups.Single(x => x.Group.Type == ChatType.Alliance);

            await game.Chat.SendChatMessageAsync(group.GroupId, "rally at the gate", null);
            // The reply carries the group's newest message; the rest come with the next poll.
            await game.Polling.Polled.FirstAsync();
            Assert.Contains(group.Contents, x => x.Message == "rally at the gate");
        });

        [Fact]
        public Task ChatRoomsFollowTheGroupsAndReadUpToTheNewestMessage() => GameModelTests.Run(async game =>
        {
            var rooms = game.Chat.ChatRooms;
            await CreateAsync(game);
            var group = game.Chat.Groups.Single(x => x.Group.Type == ChatType.Alliance);
            // Chat rooms follow the groups one to one, in the same order.
            Assert.Equal(game.Chat.Groups.Select(x => x.GroupId), rooms.GetItems().Select(x => x.ChatGroup.Id));

            await game.Chat.SendChatMessageAsync(group.GroupId, "rally at the gate", null);
            await game.Polling.Polled.FirstAsync();
            var room = rooms.GetItem(group.GroupId);
            Assert.Contains(room.Items, x => x.Message == "rally at the gate");

            // Reading up to the room's latest id brings its unread count to 0.
            game.Chat.UpdateLastReadId(group.GroupId, room.LatestId);
            Assert.Equal(0, room.UnreadCount.Item);
            // An older id leaves the read marker where it is.
            game.Chat.UpdateLastReadId(group.GroupId, new ChatId(group.GroupId, 0));
            // The stored latest message id stays at the newest message rather than moving back to
            // the older id 0.
            Assert.Equal(room.LatestId.MessageId, group.Storage.Setting.LatestMessageId);
        });
    }
}
