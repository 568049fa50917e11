using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Pages.ColosseumTeleport;
using Belsavio.Pages.Watchtower;
using WelneLio.Timer;
using Xunit;

namespace Belsavio.Tests
{
    // The field-side page models' own rules, over GameModel and the mock.
    [Collection("GameModel")]
    public class FieldPagesTests
    {
        static readonly CancellationToken None = CancellationToken.None;

        [Fact]
        public Task WatchtowerListsOnlyEnemyMarches() => GameModelTests.Run(async game =>
        {
            var watchtower = new WatchtowerViewModel(game.Jobs, game.Repository.BuildingRepository);
            var enemies = watchtower.ContentModels.Select(x => x.JobId).ToArray();
            Assert.NotEmpty(enemies);
            Assert.All(watchtower.ContentModels, x => Assert.NotEqual(game.Repository.User.Item.Id, x.User.Id));
            // A march of the player's own is no threat.
            var city = (PositionIndex)game.Field.CityPosition;
            var target = (await game.Field.GetFieldDetailsAsync(city, 5, None))
                .First(x => x.Discriminator == FieldDetailType.Empire && x.User.Id != game.Repository.User.Item.Id).Position;
            var soldiers = game.Repository.Soldiers.Items.First();
            await game.Field.MarchAsync(game.Field.Hero.Item.Id, new[] { new Soldier(soldiers.MasterId, 10) }, target, MarchType.Go);
            Assert.Equal(enemies, watchtower.ContentModels.Select(x => x.JobId));
        });

        [Fact]
        public Task ColosseumTeleportFinishesOnceTheMockJoins() => GameModelTests.Run(async game =>
        {
            var page = new ColosseumTeleportGroupModel(game).GetColosseumTeleport();
            var finished = page.FinishedTeleport.FirstAsync().ToTask();
            var context = new SynchronizationContext();
            // Polling goes on while the player waits or is on the way, and the wait can be cancelled only before leaving.
            Assert.Null(await page.PollingAsync(None, context));
            Assert.Equal(ColosseumStateForUser.WaitingForTeleport, page.State);
            Assert.True(page.CanCancel);
            Assert.Null(await page.PollingAsync(None, context));
            Assert.False(page.CanCancel);
            Assert.Same(IntervalUpdateOptions.Finished, await page.PollingAsync(None, context));
            Assert.Equal(ColosseumStateForUser.Joining, page.State);
            await finished;
        });
    }
}
