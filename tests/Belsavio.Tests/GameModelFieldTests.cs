/*
 * Drives the field and event features through a game supplied by GameModelTests.Run, calling
 * game.Field, game.Jobs, game.Notification, game.Alliance and game.Event and checking results
 * against game.Repository. Each test stands alone and fetches its own positions, so none depends
 * on another's order. The shared "GameModel" collection keeps xUnit from running these tests in
 * parallel with others in that collection.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Notifications.Requests;
using Xunit;

namespace Belsavio.Tests
{
    // The field jobs through GameModel over the mock server, as the field and event pages call them.
    [Collection("GameModel")]
    public class GameModelFieldTests
    {
        /// <summary>
        /// Shorthand for the cancellation arguments; no cancellation is ever requested.
        /// </summary>
        static readonly CancellationToken None = CancellationToken.None;

        [Fact]
        public Task ShowsTheWorldsAndTheCellsAroundTheCity() => GameModelTests.Run(async game =>
        {
            var worlds = await game.Field.GetWorldAsync(None);
            Assert.Contains(worlds, x => x.Id == game.Repository.World.Item.Id);
            // Radius 2 around the city; exactly one returned cell must sit on the city position,
            // and its owner must be the current user.
            var details = await game.Field.GetFieldDetailsAsync(game.Field.CityPosition, 2, None);
            var city = Assert.Single(details, x => x.Position == game.Field.CityPosition);
            Assert.Equal(game.Repository.User.Item.Id, city.User.Id);
        });

        [Fact]
        public Task MarchesScoutsAndRecalls() => GameModelTests.Run(async game =>
        {
            var city = (PositionIndex)game.Field.CityPosition;
            // Searches radius 5 for an empire owned by someone else; First throws, failing the
            // test, if none exists.
            var enemy = (await game.Field.GetFieldDetailsAsync(city, 5, None))
                .First(x => x.Discriminator == FieldDetailType.Empire && x.User.Id != game.Repository.User.Item.Id).Position;
            var soldiers = game.Repository.Soldiers.Items.First();
            var before = soldiers.Quantity;
            // Marching takes the soldiers out of stock at once, so with 50 before the repository
            // must show 40.
            var march = (JobMarch)await game.Field.MarchAsync(game.Field.Hero.Item.Id, new[] { new Soldier(soldiers.MasterId, 10) }, enemy, MarchType.Go);
            Assert.Equal(enemy, march.Destination);
            Assert.Equal(before - 10, game.Repository.Soldiers.GetItem(soldiers.MasterId).Quantity);
            var scout = await game.Field.ScoutAsync(enemy);
            Assert.Contains(game.Repository.Jobs.Items, x => x.Id == scout.Id);
            // Recalling through the job service must drop the march from the repository's job
            // list.
            await game.Jobs.CancelJobAsync(march.Id, march.Discriminator);
            Assert.DoesNotContain(game.Repository.Jobs.Items, x => x.Id == march.Id);
            // Only cities and the crystal castle can be scouted, not the mock's fixed obstacle.
            var other = (await game.Field.GetFieldDetailsAsync(new PositionIndex(510, 505), 0, None)).Single(x => x.Discriminator == FieldDetailType.Obstacle).Position;
            await Assert.ThrowsAnyAsync<Exception>(() => game.Field.ScoutAsync(other));
        });

        [Fact]
        public Task AttacksAFieldBossAndAsksForHelp() => GameModelTests.Run(async game =>
        {
            // Radius 0 at this cell must yield exactly one field boss detail.
            var boss = (await game.Field.GetFieldDetailsAsync(new PositionIndex(514, 511), 0, None)).OfType<FieldDetailFieldBoss>().Single();
            var hero = game.Field.Hero.Item;
            var energy = hero.Energy.Current;
            var march = await game.Field.MarchFieldBossAsync(new[] { hero.Id }, boss.Position, false);
            Assert.Equal(MarchType.GoFieldBoss, march.MarchType);
            // Energy is charged at march time: with 100 energy and a requirement of 20, the hero
            // must show 80.
            Assert.Equal(energy - boss.FieldBoss.ActualRequiredEnergy, game.Field.Hero.Item.Energy.Current);
            // ToTask subscribes now, before the help request is sent, so the notification cannot
            // be missed; SelectMany flattens the batches the stream emits.
            var notified = game.Notification.Notified.SelectMany(x => x).OfType<NotificationRequestFieldBossHelp>().FirstAsync().ToTask();
            await game.Field.RequestFieldBossHelpAsync(boss.FieldBoss, "");
            // Same checks reference identity, so the notification must carry the very master
            // object held by the boss.
            Assert.Same(boss.FieldBoss.FieldBossMaster, (await notified).FieldBoss);
            Assert.NotEmpty(await game.Alliance.GetFieldBossHelpRequestsAsync());
            var ranking = await game.Field.GetFieldBossAttackRankingsAsync(game.Repository.World.Item.Id, boss.FieldBoss.Id, RankingTarget.User);
            // The player's own ranking must also appear in the list with the same rank and points.
            Assert.Contains(ranking.Rankings, x => x.Rank == ranking.MyRanking.Rank && x.Point == ranking.MyRanking.Point);
        });

        [Fact]
        public Task ShowsTheCrystalCastle() => GameModelTests.Run(async game =>
        {
            var world = game.Repository.World.Item;
            var castle = await game.Field.GetFieldDetailCrystalCastleAsync(world, None);
            Assert.NotNull(castle.GetCrystalCastleActual().DominationAlliance);
            var updater = await game.Field.CreateFieldCrystalCastleUpdaterAsync(castle, world.Id, None);
            // Waits for the updater's first change; finally disposes it even when the assertion
            // fails.
            try { Assert.Equal(castle.Position, (await updater.Changed.FirstAsync().ToTask()).Position); }
            finally { await updater.DisposeAsync(); }
        });

        [Fact]
        public Task ShowsRankingEvents() => GameModelTests.Run(async game =>
        {
            var outlines = (await game.Event.GetRankingEventOutlinesAsync(None)).RankingEventOutlines.Select(x => x.Item).ToArray();
            var open = outlines.First(x => x.EventStatus == EventStatus.Open);
            Assert.Equal(open.Id, (await game.Event.GetRankingEventDetailAsync(open.Id, None)).Detail.Outline.Id);
            await game.Event.ReadRankingEventProgressAsync(open.Id, null, true, None);
            // An event out of its period has no detail.
            var closed = outlines.First(x => x.EventStatus != EventStatus.Open);
            // Fully qualified because System also defines ApplicationException; the test expects
            // the application's own type.
            await Assert.ThrowsAsync<Belsavio.DataModels.ApplicationException>(() => game.Event.GetRankingEventDetailAsync(closed.Id, None));
        });
    }
}
