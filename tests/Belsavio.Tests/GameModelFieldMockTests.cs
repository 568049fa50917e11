/*
 * Exercises the mock's field-side answers through GameModel. Each test calls one child model and
 * checks both the answer and the repository it updates. The tests also cover the refusals the mock
 * makes for unknown ids, full capacity, a second departure and rally steps out of turn. The
 * colosseum and rally tests step through states in a fixed order, so their calls must stay in
 * sequence.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Xunit;

namespace Belsavio.Tests
{
    // The mock's answers for bookmarks, rankings, its opening scene, the colosseum, field bosses, expeditions, worlds,
    // ranking event plans and rallies, through GameModel.
    [Collection("GameModel")]
    public class GameModelFieldMockTests
    {
        /// <summary>
        /// Shorthand for the token that the field calls take.
        /// </summary>
        static readonly CancellationToken None = CancellationToken.None;

        [Fact]
        public Task AddsRenamesAndRemovesABookmark() => GameModelTests.Run(async game =>
        {
            var bookmarks = game.Bookmark;
            await bookmarks.AddBookmarkAsync("home", BookmarkType.Favorite, new GlobalPosition(1, new PositionIndex(3, 4)));
            // The new bookmark is found by its name to learn its id.
            var added = bookmarks.Bookmarks.Items.Single(x => x.Name == "home");
            // The update changes the name and the type under the same id.
            await bookmarks.UpdateBookmarkAsync(added.Id, "away", BookmarkType.Hostile);
            Assert.Equal(BookmarkType.Hostile, bookmarks.Bookmarks.Items.Single(x => x.Name == "away").Type);
            await bookmarks.RemoveBookmarkAsync(added.Id);
            Assert.DoesNotContain(bookmarks.Bookmarks.Items, x => x.Id == added.Id);
            // A bookmark that is gone can't be renamed.
            await Assert.ThrowsAnyAsync<Exception>(() => bookmarks.UpdateBookmarkAsync(added.Id, "gone", BookmarkType.Favorite));
        });

        [Fact]
        public Task RefusesABookmarkPastTheCapacity() => GameModelTests.Run(async game =>
        {
            var bookmarks = game.Bookmark;
            // Adds the same name and position again and again; the mock accepts these duplicates
            // until IsCapacityLack turns true.
            while (!bookmarks.IsCapacityLack)
                await bookmarks.AddBookmarkAsync("b", BookmarkType.Friendly, new GlobalPosition(1, new PositionIndex(5, 6)));
            // One more bookmark past the capacity throws.
            await Assert.ThrowsAnyAsync<Exception>(() => bookmarks.AddBookmarkAsync("b", BookmarkType.Friendly, new GlobalPosition(1, new PositionIndex(5, 6))));
        });

        [Fact]
        public Task ListsTheRankingsOfTheMocksUsersAndAlliances() => GameModelTests.Run(async game =>
        {
            var outlines = (await game.Ranking.GetRankingOutlinesAsync(RankingTarget.Alliance, null)).ToArray();
            // With no period given, both periods come back, Total before Weekly.
            Assert.Equal(new[] { PeriodType.Total, PeriodType.Weekly }, outlines.Select(x => x.PeriodType));
            // Every top alliance ranking carries an alliance outline with a name.
            Assert.All(outlines.SelectMany(x => x.TopRankings), x => Assert.NotNull(((RankingAlliance)x).Outline.Name));
            var users = (await game.Ranking.GetRankingOutlinesAsync(RankingTarget.User, PeriodType.Total)).Single().TopRankings.Cast<RankingUser>();
            // The top user ranking holds more than one distinct user.
            Assert.True(users.Select(x => x.UserOutline.Id).Distinct().Count() > 1);
        });

        [Fact]
        public Task OpensWithAnEnemyMarchCapturesAndAPostWarJob() => GameModelTests.Run(game =>
        {
            // Read at once, with no call made yet, so these are the jobs the game opened with.
            var jobs = game.Repository.Jobs.Items.ToArray();
            var city = (PositionIndex)game.Field.CityPosition;
            // The enemy goes to occupy or to reinforce, as drawn.
            Assert.Contains(jobs.OfType<JobMarch>(), x => x.Destination == city && x.UserOutline.Id != game.Repository.User.Item.Id);
            // Exactly 20 capturing jobs open the scene.
            Assert.Equal(20, jobs.Count(x => x.Discriminator == JobType.Capturing));
            Assert.Contains(jobs, x => x.Discriminator == JobType.Postwar);
            // Nothing is awaited, so the body returns a completed task.
            return Task.CompletedTask;
        });

        [Fact]
        public Task TeleportsToTheColosseumAndReturns() => GameModelTests.Run(async game =>
        {
            var colosseum = game.ColosseumTeleport;
            // Each SynchronizeAsync moves the colosseum state one step: waiting for teleport, then
            // teleporting, then joining.
            Assert.Equal(ColosseumStateForUser.WaitingForTeleport, (await colosseum.SynchronizeAsync(None)).ColosseumStateForUser);
            Assert.Equal(ColosseumStateForUser.Teleporting, (await colosseum.SynchronizeAsync(None)).ColosseumStateForUser);
            var joined = await colosseum.SynchronizeAsync(None);
            Assert.True(joined.ColosseumStateForUser == ColosseumStateForUser.Joining && joined.CanReturnFromColosseum);
            // Only a teleport still waiting can be cancelled.
            await Assert.ThrowsAnyAsync<Exception>(() => colosseum.CancelAsync(None, new SynchronizationContext()));
            // The first return succeeds and leaves the held info at Returned.
            Assert.True(await colosseum.ReturnFromColosseumAsync(None));
            Assert.Equal(ColosseumStateForUser.Returned, game.Repository.ColosseumInfo.Item.ColosseumStateForUser);
            // A second return answers false because the user has already returned.
            Assert.False(await colosseum.ReturnFromColosseumAsync(None));
        });

        [Fact]
        public Task CountsTheBossesAttackersInItsComboBonus() => GameModelTests.Run(async game =>
        {
            // Details at (514, 511), with 0 as the second argument, hold exactly one field boss.
            var boss = (await game.Field.GetFieldDetailsAsync(new PositionIndex(514, 511), 0, None)).OfType<FieldDetailFieldBoss>().Single();
            Assert.Equal(0, (await game.Field.GetFieldBossAdditionalInfoAsync(boss.FieldBoss.Id)).ComboBonus.AttackerCount);
            // Marching the hero on the boss adds one attacker to its combo bonus, taking the count
            // from 0 to 1.
            await game.Field.MarchFieldBossAsync(new[] { game.Field.Hero.Item.Id }, boss.Position, false);
            Assert.Equal(1, (await game.Field.GetFieldBossAdditionalInfoAsync(boss.FieldBoss.Id)).ComboBonus.AttackerCount);
            // An unknown boss id, -1, throws.
            await Assert.ThrowsAnyAsync<Exception>(() => game.Field.GetFieldBossAdditionalInfoAsync(-1));
        });

        [Fact]
        public Task SendsAnExpeditionAndReceivesItsRewards() => GameModelTests.Run(async game =>
        {
            var expedition = game.Expedition;
            var destination = expedition.DestinationMasters.First().Id;
            await expedition.DepartAsync(destination, null, null, true);
            // One expedition at a time, until its rewards are received.
            await Assert.ThrowsAnyAsync<Exception>(() => expedition.DepartAsync(destination, null, null, true));
            // After the departure with true, the status already holds a result, with no wait.
            var result = (await expedition.GetExpeditionStatusAsync()).Result;
            await expedition.ReceiveExpeditionRewardsAsync(result.Id);
            // Receiving the rewards records one collection for the destination.
            Assert.Equal(1, expedition.ExpeditionCollectionStatuses.Items.Single().CollectionCount);
            // The destination's collections hold as many rewards as the received result.
            Assert.Equal(result.Rewards.Length, (await expedition.GetCollectionsAsync(destination)).Rewards.Length);
            // Once the rewards are received, the status holds no result, which also allows the
            // next departure.
            Assert.Null((await expedition.GetExpeditionStatusAsync()).Result);
            await expedition.DepartAsync(destination, null, null, false);
            // Departing with false leaves a running expedition job and, as checked below, no
            // result yet.
            Assert.NotNull(expedition.ExpeditionJob.Item);
            Assert.Null((await expedition.GetExpeditionStatusAsync()).Result);
        });

        [Fact]
        public Task ShowsTheWorldATransmigrationLeadsTo() => GameModelTests.Run(async game =>
        {
            var world = await game.Consumable.GetWorldAsync(None);
            // The transmigration world differs from the current one.
            Assert.NotEqual(game.Repository.World.Item.Id, world.Id);
            // The field's world list holds that world, and it is neither full nor under
            // maintenance.
            Assert.Contains(await game.Field.GetWorldAsync(None), x => x.Id == world.Id && !x.IsMax && !x.IsMaintenance);
        });

        [Fact]
        public Task ShowsARankingEventsPlan() => GameModelTests.Run(async game =>
        {
            var outline = game.Repository.RankingEventOutlines.Items.First();
            // The plan is requested by the outline's slot and event ids, and its name matches the
            // outline's.
            var plan = await game.Event.GetRankingEventPlanAsync(outline.SlotId, outline.EventId, 1, None);
            Assert.Equal(outline.Name, plan.Name);
            // Unknown ids of -1 throw.
            await Assert.ThrowsAnyAsync<Exception>(() => game.Event.GetRankingEventPlanAsync(-1, -1, 1, None));
        });

        [Fact]
        public Task PromotesARallyThatMarchesWhenGathered() => GameModelTests.Run(async game =>
        {
            var city = (PositionIndex)game.Field.CityPosition;
            // Searches around the player's city, with 5 as the second argument, for an empire
            // owned by another user; that empire is the rally's target.
            var enemy = (await game.Field.GetFieldDetailsAsync(city, 5, None))
                .First(x => x.Discriminator == FieldDetailType.Empire && x.User.Id != game.Repository.User.Item.Id).Position;
            // Ten soldiers of the first kind the player holds.
            var soldiers = new[] { new Soldier(game.Repository.Soldiers.Items.First().MasterId, 10) };
            // Only an alliance member can promote a rally.
            await Assert.ThrowsAnyAsync<Exception>(() => game.Field.PromoteRallyAttackAsync(game.Field.Hero.Item.Id, soldiers, 1, enemy));
            await game.Alliance.CreateAllianceAsync("Knights", "KN", "welcome", 1, "en", null);
            // Once the player is in an alliance, promoting a rally returns a rally preparation
            // job.
            var preparation = (JobRallyPreparation)await game.Field.PromoteRallyAttackAsync(game.Field.Hero.Item.Id, soldiers, 1, enemy);
            var rally = game.Repository.RallyAttacks.Items.Single(x => x.Id == preparation.RallyAttackId);
            // The player is the rally's promoter, and the rally is marshaling.
            Assert.True(rally.IsPromoters && rally.IsMarshaling);
            // While the rally gathers, it shows one sent detail of the preparation type.
            Assert.Equal(BattleType.RallyPreparation, Assert.Single(await game.Field.GetSentRallyAttackDetailAsync(rally.Id, None)).Type);
            // The promoter is in the rally already.
            await Assert.ThrowsAnyAsync<Exception>(() => game.Field.JoinRallyAttackAsync(rally.Id, soldiers));
            // Finishing the preparation job at once makes the rally march; the loop below waits
            // for that march job.
            await game.Jobs.CompleteInstantlyAsync(preparation.Id);
            while (!game.Repository.Jobs.Items.OfType<JobMarch>().Any(x => x.MarchType == MarchType.RallyAttack)) await Task.Delay(200);
            // The single detail is now of the rally attack type.
            Assert.Equal(BattleType.RallyAttack, Assert.Single(await game.Field.GetSentRallyAttackDetailAsync(rally.Id, None)).Type);
        });
    }
}
