/*
 * Tests that the data models read the right values from a master repository and react to
 * synchronization messages. Each test builds its own repository through Masters. That repository
 * has one academy with ability tree 1, which holds node 2 with grades of 60 and 600 seconds, plus
 * any extra buildings and consumables the test passes in. The tests cover a research job's node
 * and grade lookup, world-age requirements taken from a stronghold grade, material changes, the
 * transmigration check, and a march's position over time.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using GeneratedCommon.Dependency;
using WelneLio;
using Xunit;

namespace Belsavio.Tests
{
    public class DataModelsTests
    {
        // Masters with one academy (building 14): tree 1 holding node 2 of two grades, the given other buildings, and the given consumables.
        static MasterRepository Masters(BuildingMaster[] buildings = null, params ConsumableMaster[] consumables)
        {
            // Grade numbers start at 1, so grade 2 is the 600-second entry, as the assertions
            // below expect.
            var node = new AbilityNodeMaster { Id = 2, Grades = new[] { new AbilityGradeMaster { RequiredSeconds = 60 }, new AbilityGradeMaster { RequiredSeconds = 600 } } };
            var academy = new BuildingMasterAcademy { Id = MasterRepository.AcademyMasterId, Ability = new AbilityMaster(new[] { new AbilityTreeMaster { Id = 1, Nodes = new[] { node } } }) };
            // Picks the repository constructor that has more than 40 parameters, and Single throws
            // unless exactly one matches.
            var ctor = typeof(CacheMasterRepository).GetConstructors().Single(c => c.GetParameters().Length > 40);
            // Each parameter is filled by its type. Building arrays get the academy first, then
            // the given buildings. Consumable arrays get the params array, which is empty when
            // none are passed. Any other array is an empty array of its element type, and
            // everything else is null.
            var args = ctor.GetParameters().Select(p => p.ParameterType == typeof(BuildingMaster[]) ? new BuildingMaster[] { academy }.Concat(buildings ?? new BuildingMaster[0]).ToArray()
                : p.ParameterType == typeof(ConsumableMaster[]) ? consumables : p.ParameterType.IsArray ? Array.CreateInstance(p.ParameterType.GetElementType(), 0) : null).ToArray();
            return (MasterRepository)ctor.Invoke(args);
        }

        [Fact]
        public void ResearchJobFindsItsNodeAndGradeInTheMasters()
        {
            var masters = Masters();
            var job = new JobResearch { TreeId = 1, NodeId = 2, Grade = 2 }.With(masters);
            Assert.Equal(2, job.AbilityNodeMaster.Id);
            // The node has only two grades, so grade 2 is its top grade.
            Assert.True(job.AbilityNodeMaster.IsMaxGrade(job.Grade));
            Assert.Equal(600, masters.GetAcademyAbility().GetGrade(1, 2, job.Grade).RequiredSeconds);
            // Grade 3 is past the node's last grade, so the lookup returns null instead of
            // throwing.
            Assert.Null(masters.GetAcademyAbility().GetGrade(1, 2, 3));
        }

        // A grade that needs stronghold grade 1 needs that grade's world age too, already in the first listing of its
        // requirements, which the building's grade info keeps.
        [Fact]
        public void AGradeNeedingAStrongholdGradeNeedsItsWorldAgeFromTheFirstListing()
        {
            var strongholdGrade = new BuildingGradeMaster();
            // The world-age id is set through reflection rather than in an initializer.
            typeof(BuildingGradeMaster).GetProperty(nameof(BuildingGradeMaster.RequiredWorldAgeMasterId)).SetValue(strongholdGrade, 3);
            var grade = new BuildingGradeMaster { RequiredConditions = new[] { new ConditionBuilding(MasterRepository.StrongholdMasterId, 1) } };
            // The repository that comes back is discarded. The assertion depends only on what
            // building it does to the grades it receives.
            Masters(new BuildingMaster[] { new BuildingMasterStronghold { Id = MasterRepository.StrongholdMasterId, Grades = new[] { strongholdGrade } },
                new BuildingMasterFarm { Id = 5, Grades = new[] { grade } } });
            Assert.Single(grade.GetRequirements().OfType<RequirementWorldAge>());
        }

        [Fact]
        public void SyncDifferenceChangesTheUsersMaterials()
        {
            var masters = Masters();
            var sync = new SyncRepository(masters);
            // Adds material 7 with quantity 3, keyed by its id 7. The difference goes in the
            // response's second argument.
            var add = new SyncDifference<Material>(SyncAction.Add, new Material(7, 3), 7);
            sync.SetMessage(new RedrawInstanceAbilityResponse(null, add, null, null), masters);
            Assert.Equal(3, sync.Materials.GetItem(7).Quantity);

            // An update replaces the quantity rather than adding to it, so 3 becomes 1, and Single
            // shows that no second entry appeared.
            var update = new SyncDifference<Material>(SyncAction.Update, new Material(7, 1), 7);
            sync.SetMessage(new RedrawInstanceAbilityResponse(null, update, null, null), masters);
            Assert.Equal(1, sync.Materials.Items.Single().Quantity);
        }

        // A transmigration is under way while a job of a transmigrate teleporter is in the job repository: the check
        // before the item is used then finds an existing transfer, which the item's use warns will be overwritten.
        [Fact]
        public async Task ATransmigrationUnderWayIsAnExistingTransfer()
        {
            var masters = Masters(null, new ConsumableMaster { Id = 1, Code = ConsumableCode.Teleporter() },
                new ConsumableMaster { Id = 2, Code = ConsumableCode.Teleporter(ConsumableCode.TeleporterType.Transmigrate) });
            var sync = new SyncRepository(masters);
            Task<(bool isHelpButtonPressed, bool isExistingTransfer)> Validate() => TransmigrateConfirmDialogModel.ValidateAsync(sync.JobRepository, false, CancellationToken.None);
            // Adds a one-day boost job with the given id. Its consumable id chooses the teleporter
            // kind: 1 is plain and 2 is transmigrate.
            void Start(int id, int consumable) => sync.SetMessage(new PromoteRallyAttackResponse(null, null, new[] { new SyncDifference<Job>(SyncAction.Add,
                new JobBoost(id, DateTimeOffset.Now, DateTimeOffset.Now.AddDays(1), null, null, null, null, consumable, null), id) }, null, null), masters);

            Start(1, 1);
            // A job using only the plain teleporter counts as no transfer.
            Assert.Equal((false, false), await Validate());
            Start(2, 2);
            Assert.Equal((false, true), await Validate());
        }

        [Fact]
        public void MarchMovesAlongItsLineWithTime()
        {
            var start = DateTimeOffset.Now.AddHours(1);
            // The march covers 10 cells along x in one hour, starting one hour from now.
            var job = new JobMarch { StartDate = start, FinishDate = start.AddHours(1), Origin = new PositionIndex(0, 0), Destination = new PositionIndex(10, 0) };
            job.With(new SyncRepository(Masters()));
            var march = new JobObject(job, new ConvertMatrix(new Vector(2, 2)), new RangeChecker(new Vector(100, 100)));
            // Before any update the march stands at its origin.
            Assert.Equal(0, march.Position.X);

            // Half the time to the finish covers half the way to the destination, drawn 0.26 short of it.
            march.Update(start, start.AddMinutes(30));
            Assert.Equal(4.87, march.Position.X, 3);
            Assert.Equal(4.87, march.MarchSoldier.Position.X, 3);
            // Two hours after the start is past the finish, so the update asks for the march to be
            // removed.
            Assert.Equal(FieldObjectChangeMethod.Remove, march.Update(start, start.AddHours(2)));
        }
    }
}
