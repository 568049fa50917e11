/*
 * Tests the city and soldier children against the mock: building, upgrading, moving and
 * demolishing buildings, finishing and cancelling their timers, and training, dismissing and
 * healing soldiers. Building changes land only when a job completes, so those tests wait with
 * Until for the repository to show the change. Soldier counts change as soon as the call returns.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Xunit;

namespace Belsavio.Tests
{
    [Collection("GameModel")]
    public class GameModelCityTests
    {
        // Jobs land when the job model asks for their completion, after the job's finish.
        internal static async Task Until(Func<bool> done) { while (!done()) await Task.Delay(200); }

        [Fact]
        public Task BuildsABuilding() => GameModelTests.Run(async game =>
        {
            // Takes the first building that can be built on place 1, which the mock leaves empty.
            var master = game.City.GetCreatableBuildings(1).First().MasterId;
            await game.City.CreateBuildingAsync(1, master, false);
            // Exactly one building job exists, and its IsDeleting is null, so it builds rather
            // than demolishes.
            Assert.Null(Assert.IsType<JobBuilding>(Assert.Single(game.Jobs.Jobs, x => x.Discriminator == JobType.Building)).IsDeleting);
            // The ?. covers the empty place until the job lands.
            await Until(() => game.City.GetBuildingAt(1).Item?.MasterId == master);
        });

        // A job still running at a logout lands after the next login.
        [Fact]
        public Task BuildsABuildingAcrossALogout() => GameModelTests.Run(async game =>
        {
            await game.City.CreateBuildingAsync(1, game.City.GetCreatableBuildings(1).First().MasterId, false);
            // Logs in again while the building job is still running.
            await GameModelLoginMockTests.LogInAgainAsync(game, null);
            // After the new login the building job still completes and leaves the job list.
            await Until(() => !game.Jobs.Jobs.Any(x => x.Discriminator == JobType.Building));
        });

        [Fact]
        public Task UpgradesABuildingInstantly() => GameModelTests.Run(async game =>
        {
            var grade = game.City.GetBuildingAt(2).Item.Grade;
            // With true the grade rises with no timer to finish; FinishesATimerForFree passes
            // false and must complete the job itself.
            await game.City.UpgradeBuildingAsync(2, true);
            await Until(() => game.City.GetBuildingAt(2).Item.Grade == grade + 1);
        });

        [Fact]
        public Task FinishesATimerForFree() => GameModelTests.Run(async game =>
        {
            var grade = game.City.GetBuildingAt(3).Item.Grade;
            await game.City.UpgradeBuildingAsync(3, false);
            // As JobContentModel.FreeShorteningAsync does (its ShorteningAbility can fail on the
            // mock's enhancers, whose master ids exist nowhere).
            await game.Jobs.CompleteInstantlyAsync(Assert.Single(game.Jobs.Jobs, x => x.Discriminator == JobType.Building).Id);
            await Until(() => !game.Jobs.Jobs.Any(x => x.Discriminator == JobType.Building));
            // The finished timer raised the grade by exactly one.
            Assert.Equal(grade + 1, game.City.GetBuildingAt(3).Item.Grade);
        });

        [Fact]
        public Task MovesAndDemolishesABuilding() => GameModelTests.Run(async game =>
        {
            var city = game.City;
            // The mock leaves place 1 empty and puts building 2 on place 2, 3 on 3 ...
            await city.MoveBuildingAsync(3, 1);
            Assert.Equal(3, city.GetBuildingAt(1).Item.MasterId);
            await city.DeleteBuildingAsync(4, true);
            // The removal lands when the job model asks for the demolition job's completion.
            await Until(() => city.GetBuildingAt(4).Item == null);
        });

        [Fact]
        public Task CancelsATimer() => GameModelTests.Run(async game =>
        {
            // Demolishing with false starts a timed job that can still be cancelled.
            await game.City.DeleteBuildingAsync(5, false);
            var job = Assert.Single(game.Jobs.Jobs, x => x.Discriminator == JobType.Building);
            await game.Jobs.CancelJobAsync(job.Id, job.Discriminator);
            // Cancelling removes the job at once, with no wait.
            Assert.DoesNotContain(game.Jobs.Jobs, x => x.Id == job.Id);
        });

        [Fact]
        public Task TrainsAndDismissesSoldiers() => GameModelTests.Run(async game =>
        {
            var id = game.Masters.Soldiers.First().Id;
            long Count() => game.Repository.Soldiers.GetItem(id).Quantity;
            var before = Count();
            // Training 5 adds them at once; for example, 100 becomes 105.
            await game.Soldier.CreateSoldier(new Soldier(id, 5), false);
            Assert.Equal(before + 5, Count());
            await game.Soldier.DeleteSoldier(new Soldier(id, 2));
            // Dismissing 2 leaves 3 more than before; for example, 105 becomes 103.
            Assert.Equal(before + 3, Count());
        });

        [Fact]
        public Task HealsInTheHospital() => GameModelTests.Run(async game =>
        {
            var id = game.Masters.Soldiers.First().Id;
            var before = game.City.Hospital.OffenseSoldierRepository.Soldiers.GetItem(id).Quantity;
            await game.Soldier.HealSoldierAsync(new[] { new Soldier(id, 4) }, false, false);
            // Healing 4 adds them to the hospital's offense soldier count.
            Assert.Equal(before + 4, game.City.Hospital.OffenseSoldierRepository.Soldiers.GetItem(id).Quantity);
        });
    }
}
