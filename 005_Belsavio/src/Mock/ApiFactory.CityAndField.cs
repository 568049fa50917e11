/*
 * Serves city-building and field (map) API calls locally, as handlers that two init methods
 * register on Api. Each handler takes the shared SyncDifferenceBuffer, changes its repository
 * through Add, Update or Remove, schedules a timed job on JobManager, and answers with the diff
 * from Confirm or ConfirmOnce. Effects that belong to a job's end, such as a new grade, rewards, a
 * removed building or a march home, run in continuations on that job's task. A march runs in three
 * steps: an outbound job, then DoArrivalMarch when the job ends, then a return job from
 * ReturnMarch. GetRequiredTime sets the length of every march, and field state lives in the
 * FieldMock that InitializeFieldMock builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using Belsavio.Mock.Alliance;
using Belsavio.Mock.Field;
using WelneLio.Inventories;

namespace Belsavio.Mock
{
    // 端末で試すことができるモック
    public partial class ApiFactory : IApiFactory
    {
        #region おんぶく

        /// <summary>
        /// Hooks each city handler into Api. The other city methods run only through these
        /// registrations.
        /// </summary>
        void InitializeCityMock()
        {
            Api.RegisterCreateBuildingMock(CreateBuilding);
            Api.RegisterUpgradeBuildingMock(UpgradeBuilding);
            Api.RegisterDeleteBuildingMock(DeleteBuilding);
            Api.RegisterReadCityWalkerMock(ReadCityWalker);
            Api.RegisterReadCityBonusSneakerMock(ReadCityBonusSneaker);
            Api.RegisterMoveBuildingMock(MoveBuilding);
        }

        /// <summary>
        /// Moves the building found at SourcePlaceId to TargetPlaceId, with no cost and no job.
        /// requiredTime is zero, so the delay only yields before the diff is confirmed.
        /// </summary>
        async Task<MoveBuildingResponse> MoveBuilding(MoveBuildingRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();

            var requiredTime = TimeSpan.Zero;

            var b = syncDiff.Repository.BuildingOutlines.GetItem(arg.SourcePlaceId);
            b.PlaceId = arg.TargetPlaceId;
            syncDiff.Update(SyncRepositoryProperties.BuildingOutlines, b);

            await Task.Delay(requiredTime);

            var sync = syncDiff.Confirm();
            return new MoveBuildingResponse(sync.BuildingOutlines, sync);
        }

        /// <summary>
        /// Adds the building at once at grade 0 and starts a creation job. The response carries the
        /// confirmed diff; the grade-1 update comes later, from the job's success continuation.
        /// </summary>
        async Task<CreateBuildingResponse> CreateBuilding(CreateBuildingRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();

            var repository = syncDiff.Repository;


            // Every new building takes this fixed time, whatever its master. The created building
            // always starts at grade 1.
            const int requiredSeconds = 10;

            // 建築する
            if (arg.Instantly)
            {
                // An instant build is still priced on the fixed 10 seconds, while the job below
                // runs for 0 seconds.
                ConsumeInstantlyCost(syncDiff, requiredSeconds, JobType.Building);
            }

            // The building stands at grade 0 while it is built (the job's end tells a new building by it), and its job's
            // end brings it to grade 1.
            var building = new BuildingOutline(arg.MasterId, arg.PlaceId, 0);
            syncDiff.Add(SyncRepositoryProperties.BuildingOutlines, building);

            var job = JobManager.AddBuilding(
                arg.PlaceId,
                true,
                arg.Instantly ? 0 : requiredSeconds,
                arg.MasterId,
                1);

            // The continuation changes the same BuildingOutline instance that was added above and
            // reports it again as an update.
            job.Task.OnSuccess(() =>
            {
                building.Grade = 1;
                syncDiff.Update(SyncRepositoryProperties.BuildingOutlines, building);
            }).FireAndForget();

            return new CreateBuildingResponse(syncDiff.Confirm());
        }

        /// <summary>
        /// Starts an upgrade job for the building at PlaceId, toward grade b.Grade + 1. The grade
        /// rises and the rewards are granted only when that job succeeds.
        /// </summary>
        async Task<UpgradeBuildingResponse> UpgradeBuilding(UpgradeBuildingRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var repository = syncDiff.Repository;
            var b = repository.BuildingOutlines.GetItem(arg.PlaceId);
            // Grade info for the building's current grade, resolved against the masters; both the
            // duration and the rewards come from it.
            var gradeInfo = b.GradeInfo.With(repository.Masters);

            var requiredSeconds = gradeInfo.RequiredSeconds;

            if (arg.Instantly)
            {
                ConsumeInstantlyCost(syncDiff, requiredSeconds, JobType.Building);
            }

            var job = JobManager.AddBuilding(
                arg.PlaceId, true,
                arg.Instantly ? 0 : requiredSeconds,
                b.MasterId,
                b.Grade + 1);

            // Captures b and gradeInfo as they are now. When the job succeeds, the static overload
            // below raises the grade by one, for example from 3 to 4.
            job.Task.OnSuccess(() => UpgradeBuilding(syncDiff, b, gradeInfo)).FireAndForget();

            return new UpgradeBuildingResponse(syncDiff.Confirm());
        }

        /// <summary>
        /// Continuation body for a successful upgrade: bumps the grade, records the update and
        /// receives the rewards of the next grade's master.
        /// </summary>
        static void UpgradeBuilding(SyncDifferenceBuffer syncDiff, BuildingOutline b, BuildingGradeInfo gradeInfo)
        {
            b.Grade++;
            syncDiff.Update(SyncRepositoryProperties.BuildingOutlines, b);
            syncDiff.Receive(gradeInfo.NextMaster.Rewards);
        }

        /// <summary>
        /// Schedules the building's removal as a job that lasts 10 seconds, or 0 when Instantly is
        /// set. The building leaves the repository only when that job ends.
        /// </summary>
        Task<DeleteBuildingResponse> DeleteBuilding(DeleteBuildingRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();

            var b = syncDiff.Repository.BuildingOutlines.GetItem(arg.PlaceId);

            var requiredSeconds = 10;

            if (arg.Instantly)
            {
                // The price is computed on the 10 seconds before requiredSeconds is reset, so an
                // instant removal costs the same as 10 seconds of waiting.
                ConsumeInstantlyCost(syncDiff, requiredSeconds, JobType.Building);
                requiredSeconds = 0;
            }

            var job = JobManager.AddBuilding(b.PlaceId, false, requiredSeconds, b.MasterId, b.Grade);

            // Any outcome other than a fault removes the building, and that includes cancellation.
            job.Task.ContinueWith(t =>
            {
                const SyncRepositoryProperties prop = SyncRepositoryProperties.BuildingOutlines;

                if (!t.IsFaulted) syncDiff.Remove(prop, b);
            });

            // Confirm runs inside the WithDelay callback, so the diff is taken when that callback
            // runs.
            return WithDelay(() =>
            {
                var diff = syncDiff.Confirm();

                return new DeleteBuildingResponse(diff);
            });
        }

        /// <summary>
        /// Charges ChargeCoin for finishing a job of the given type and duration at once. The price
        /// comes from JobRepository; a price of 5, for example, becomes AddPoint(ChargeCoin, -5).
        /// </summary>
        void ConsumeInstantlyCost(
            SyncDifferenceBuffer syncDiff,
            long requiredSeconds,
            JobType type)
        {
            var repository = syncDiff.Repository;

            var cost = repository.JobRepository.GetInstantlyPrice(requiredSeconds, type);

            // A free price writes nothing to the diff.
            if (cost != 0) syncDiff.AddPoint(ParameterCode.ChargeCoin, -cost);
        }

        async Task<ReadCityWalkerResponse> ReadCityWalker(ReadCityWalkerRequest arg)
        {
            await Delay();

            var syncDiff = GetSyncDifferenceBuffer();

            // Records the walker as read so that Confirm includes it in the response diff.
            syncDiff.Update(SyncRepositoryProperties.CityWalkerReadInfos, new CityWalkerReadInfo(arg.Id));

            return new ReadCityWalkerResponse(syncDiff.Confirm(), null);
        }

        /// <summary>
        /// Makes no change; it only returns whatever the buffer holds when Confirm is called.
        /// </summary>
        async Task<ReadCityBonusSneakerResponse> ReadCityBonusSneaker(ReadCityBonusSneakerRequest arg)
        {
            await Delay();

            var syncDiff = GetSyncDifferenceBuffer();

            return new ReadCityBonusSneakerResponse(syncDiff.Confirm());
        }

        #endregion

        #region 地図

        /// <summary>
        /// Null until InitializeFieldMock has run, so every field handler depends on that setup.
        /// </summary>
        public Mock.Field.FieldMock Field { get { return _field; } }

        /// <summary>
        /// The FieldMock is built over the same repository the sync buffer uses. It is assigned
        /// before any handler is registered, because the handlers read it through Field.
        /// </summary>
        void InitializeFieldMock()
        {
            var syncDiffBuffer = GetSyncDifferenceBuffer();

            _field = new Mock.Field.FieldMock(
                syncDiffBuffer.Repository,
                _allianceManager,
                UserMock,
                Masters);

            Api.RegisterGetFieldDetailsMock(GetFieldDetails);
            Api.RegisterMarchMock(March);
            Api.RegisterMarchFieldBossMock(MarchFieldBoss);
            Api.RegisterScoutMock(Scout);
            Api.RegisterGetFieldBossComboBonusMock(GetFieldBossComboBonus);
            Api.RegisterGetFieldBossAttackRankingsMock(GetFieldBossAttackRankingsMock);
            Api.RegisterRequestFieldBossHelpMock(RequestFieldBossHelp);
            Api.RegisterGoBackReinforcementMock(GoBackReinforcement);
            Api.RegisterGoBackCrystalCastleReinforcementMock(GoBackCrystalCastleReinforcement);
            Api.RegisterGetFieldServerUrlMock(GetFieldServerUrl);
        }

        /// <summary>
        /// Builds the field server address from a fixed host followed by the world id and a slash.
        /// A missing WorldId becomes 0, so WorldId 7 gives host + "7/" and null gives host + "0/".
        /// </summary>
        private Task<GetFieldServerUrlResponse> GetFieldServerUrl(GetFieldServerUrlRequest arg)
        {
            const string host = "http://203.0.113.10:12321/";

            var id = arg.WorldId ?? 0;

            var url = host + id + "/";
            return Task.FromResult(new GetFieldServerUrlResponse(url));
        }

        /// <summary>
        /// Sends a reinforcement home. Only a Sent reinforcement starts a return march from its
        /// position; every kind is removed from the repository.
        /// </summary>
        Task<GoBackReinforcementResponse> GoBackReinforcement(GoBackReinforcementRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var repository = syncDiff.Repository;

            var movedReinforcement = repository.Reinforcements.GetItem(arg.Id);

            if (movedReinforcement.Discriminator == ReinforcementType.Sent)
            {
                var sent = (ReinforcementSent)movedReinforcement;

                ReturnMarch(
                    sent.Position,
                    null,
                    sent.Soldiers,
                    repository.User.Item);
            }

            syncDiff.Remove(SyncRepositoryProperties.Reinforcements, movedReinforcement);

            var diff = syncDiff.ConfirmOnce();

            // Jobs may be null in the diff, so the job slot falls back to null. The reinforcement
            // slot takes the first reinforcement entry.
            return WithDelay(new GoBackReinforcementResponse(
                diff.Jobs != null ? diff.Jobs.FirstOrDefault() : null,
                diff.Reinforcements.First()));
        }

        /// <summary>
        /// The crystal castle mock gives up the reinforcement first. Only when it belongs to the
        /// current user is a march started from the castle's position and the reinforcement removed
        /// from the user's repository.
        /// </summary>
        Task<GoBackCrystalCastleReinforcementResponse> GoBackCrystalCastleReinforcement(GoBackCrystalCastleReinforcementRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();

            var user = syncDiff.Repository.User.Item;

            var crystalCastleMock = Field.CrystalCastle;

            var reinforcement = crystalCastleMock.GoBackReinforcement(arg.Id);

            if (reinforcement.UserOutline.Id == user.Id)
            {
                ReturnMarch(crystalCastleMock.CrystalCastle.Position, null, reinforcement.Soldiers, user);
                syncDiff.Remove(SyncRepositoryProperties.Reinforcements, reinforcement);
            }

            var diff = syncDiff.ConfirmOnce();

            return WithDelay(new GoBackCrystalCastleReinforcementResponse(
                diff.Jobs != null ? diff.Jobs.FirstOrDefault() : null,
                diff.Reinforcements != null ? diff.Reinforcements.FirstOrDefault() : null));
        }

        /// <summary>
        /// Random.Next(5) returns 0 to 4, so the info holds between 0 and 4 generated jobs, along
        /// with a copy of the castle's received reinforcements.
        /// </summary>
        private ReinforcementInfo CreateReinforcementInfo(FieldMock.CrystalCastleMock crystalCastleMock)
        {
            return new ReinforcementInfo(
                Enumerable.Range(0, _random.Next(5)).Select(CreateReinforcementJob2).ToArray(),
                crystalCastleMock.ReinforcementReceived.ToArray());
        }

        Task<Null> RequestFieldBossHelp(RequestFieldBossHelpRequest arg)
        {
            return WithDelay((Null)null);
        }

        Task<GetFieldDetailsResponse> GetFieldDetails(GetFieldDetailsRequest arg)
        {
            var details = Field.GetFieldDetails(arg);

            return WithDelay(new GetFieldDetailsResponse(details));
        }

        /// <summary>
        /// Starts an outbound march from the city to Destination, and on arrival hands the job to
        /// DoArrivalMarch. Only the single ValiantId, if given, joins the march, and the travel
        /// time comes from the soldiers, that valiant and the march type.
        /// </summary>
        Task<MarchResponse> March(MarchRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var repository = syncDiff.Repository;
            var origin = repository.CityPosition.Item;

            var destination = arg.Destination;

            var valiants = arg.ValiantId.HasValue
                ? new[] { repository.Valiants.GetItem(arg.ValiantId.Value) }
                : null;

            var valiantOutlines = valiants == null ? null : UserMock.ToOutlines(valiants);

            var span = GetRequiredTime(origin, destination, arg.Soldiers, valiants,
                repository.OffenseSoldierRepository, arg.Type);

            var user = repository.User.Item;

            var detail = Field.GetFieldDetail(destination);

            // An attack march (Go) is accepted only against an empire or a field boss; any other
            // target throws InvalidOperationException before anything changes.
            if (arg.Type == MarchType.Go)
            {
                switch (detail.Discriminator)
                {
                    case FieldDetailType.Empire:
                    case FieldDetailType.FieldBoss:
                        break;
                    default:
                        throw new InvalidOperationException($"MarchType.Go is not Supported : {nameof(FieldDetailType)} : {detail.Discriminator}");
                }
            }

            var destinationInfo = CreateFieldDestinationInfo(detail);

            // An attack march first ends the field boost job and cancels the barrier boost, and
            // does so before the march job is added.
            if (arg.Type == MarchType.Go)
            {
                Field.RemoveBoostJob();

                RemoveBarrier();
            }

            var job = JobManager.AddMarch(
                span,
                origin,
                destination,
                user.ToOutline(),
                valiantOutlines,
                arg.Soldiers.AsEnumerable(),
                JobCancelType.RequiredItem,
                arg.Type,
                null,
                detail,
                destinationInfo,
                null);

            (job.Task.Then(t => DoArrivalMarch(arg, detail, job))).FireAndForget();

            return WithDelay(new MarchResponse(syncDiff.Confirm()));
        }

        /// <summary>
        /// Cancels only the first running boost job whose parameter is Barrier; no match leaves the
        /// jobs unchanged.
        /// </summary>
        void RemoveBarrier()
        {
            // バリア
            var barrier = JobManager.JobTasks.Select(t => t.Job).OfType<JobBoost>()
                .Where(t => t.Code.ParameterCode == ParameterCode.Barrier)
                .FirstOrDefault();

            if (barrier != null)
                JobManager.Cancel(barrier.Id);
        }

        /// <summary>
        /// Turns a report into the result that the return march carries. A battle becomes a city
        /// attack carrying the victory flag. A field boss report becomes a boss attack on parentId
        /// with one LifeDamage whose effect is a random value from 0 to 7. Any other report gives
        /// null.
        /// </summary>
        MarchArrivalResult CreateMarchArrivalResult(int parentId, Belsavio.DataModels.Report report)
        {
            switch (report.Discriminator)
            {
                case ReportType.Battle:
                    return new MarchArrivalResultAttackCity(
                        ((ReportBattle)report).IsVictory);
                case ReportType.FieldBoss:
                    return new MarchArrivalResultAttackFieldBoss(
                        parentId,
                        0,
                        new[] { new LifeDamage((FieldBossAttackEffect)_random.Next(8), 0) });
                default:
                    return null;
            }
        }

        /// <summary>
        /// Schedules a return march from origin to the city. With speed given, the time comes
        /// straight from that speed; otherwise it is derived from the troops. The job is not waited
        /// on, and arrivalResult rides on it so the client sees the outcome on the way home.
        /// </summary>
        void ReturnMarch(PositionIndex origin,
            IEnumerable<Valiant> valiants,
            IEnumerable<Soldier> soldiers,
            User user,
            int? speed = null,
            MarchArrivalResult arrivalResult = null)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var repository = syncDiff.Repository;

            var destination = repository.CityPosition.Item;

            var fieldDetail = Field.GetFieldDetail(destination);

            var span = speed != null
                ? repository.OffenseSoldierRepository.GetRequiredTime(
                    origin,
                    destination,
                    speed.Value,
                    MarchType.GoBack)
                : GetRequiredTime(
                    origin,
                    destination,
                    soldiers,
                    valiants,
                    repository.OffenseSoldierRepository,
                    MarchType.GoBack);

            var job = JobManager.AddMarch(
                span,
                origin,
                destination,
                user.ToOutline(),
                UserMock.ToOutlines(valiants),
                soldiers,
                null,
                MarchType.GoBack,
                null,
                fieldDetail,
                null,
                arrivalResult);
        }

        /// <summary>
        /// Returns a march that was cancelled on its way. It works on the result of DeepClone,
        /// resolved against the masters and the repository, and reuses the original start and
        /// finish as the schedule.
        /// </summary>
        void ReturnMarch(JobMarch canceledJob,
            IEnumerable<Valiant> valiants,
            IEnumerable<Soldier> soldiers,
            User user)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var repository = syncDiff.Repository;

            canceledJob = canceledJob.DeepClone();

            canceledJob.With(Masters);
            canceledJob.With(syncDiff.Repository);

            var schedule = new JobSchedule(canceledJob.StartDate.LocalDateTime, canceledJob.FinishDate.LocalDateTime);

            var destination = repository.CityPosition.Item;

            var fieldDetail = Field.GetFieldDetail(destination);

            var position = canceledJob.GetPosition();

            // Time home is measured from where the job stands now, with coordinates truncated to
            // whole cells: 12.7, 4.2 becomes 12, 4.
            var span = GetRequiredTime(
                new PositionIndex((int)position.X, (int)position.Y),
                destination,
                soldiers,
                valiants,
                repository.OffenseSoldierRepository,
                MarchType.GoBack);

            var job = JobManager.AddMarch(
                span,
                canceledJob.Destination,
                destination,
                user.ToOutline(),
                UserMock.ToOutlines(valiants),
                soldiers,
                null,
                MarchType.GoBack,
                schedule,
                fieldDetail,
                null,
                null);
        }

        /// <summary>
        /// Marches valiants, with no soldiers, to a field boss. Destination must hold a
        /// FieldDetailFieldBoss, because the casts below require it.
        /// </summary>
        Task<MarchFieldBossResponse> MarchFieldBoss(MarchFieldBossRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var repository = syncDiff.Repository;

            var currentCity = repository.CityPosition.Item;

            var destination = arg.Destination;

            var valiants = arg.ValiantIds.Select(t => repository.Valiants.GetItem(t));

            var valiantOutlines = UserMock.ToOutlines(valiants);

            var span = GetRequiredTime(
                currentCity,
                destination,
                null,
                valiants,
                repository.OffenseSoldierRepository,
                MarchType.GoFieldBoss);

            var user = repository.User.Item;

            var fieldDetail = Field.GetFieldDetail(destination);

            var fieldBossInfo = new FieldDestinationInfoFieldBoss(((FieldDetailFieldBoss)fieldDetail).FieldBoss.MasterId);

            var detail = (fieldDetail as FieldDetailFieldBoss).With(Masters).With(repository);

            foreach (var valiant in valiants)
            {
                // Each valiant pays the boss's ActualRequiredEnergy from its recoverable energy
                // before departing: 100 energy against a cost of 30 leaves 70.
                valiant.GetRecoverableValue(ParameterCode.Energy).Value -= detail.FieldBoss.ActualRequiredEnergy;

                syncDiff.Update(SyncRepositoryProperties.Valiants, valiant);
            }

            var job = JobManager.AddMarch(
                span,
                currentCity,
                destination,
                user.ToOutline(),
                valiantOutlines,
                null,
                JobCancelType.RequiredItem,
                MarchType.GoFieldBoss,
                null,
                fieldDetail,
                fieldBossInfo,
                null);

            (job.Task.Then(t => DoArrivalMarch(arg, fieldDetail, t))).FireAndForget();

            var diff = syncDiff.Confirm();

            return WithDelay(new MarchFieldBossResponse(diff));
        }

        /// <summary>
        /// Null soldiers or valiants count as empty. Only the first valiant joins the Troops, and
        /// Troops computes the time for the path and the march type.
        /// </summary>
        TimeSpan GetRequiredTime(
            PositionIndex origin,
            PositionIndex destination,
            IEnumerable<Soldier> soldiers,
            IEnumerable<Valiant> valiants,
            SoldierRepositoryBase repository,
            MarchType type)
        {
            var syncDiff = GetSyncDifferenceBuffer();

            // Resolves the soldiers against the masters and the current repository before Troops
            // reads them.
            soldiers = soldiers.EmptyIfNull().With(Masters).With(syncDiff.Repository);

            var troops = new Troops(
                soldiers,
                valiants.EmptyIfNull().FirstOrDefault(),
                repository);

            return troops.GetRequiredTime(origin, destination, type);
        }

        // On arrival the troops march home.
        /// <summary>
        /// An attack fights and reports its battle, a gather march gathers for 30 seconds and reports what it gathered;
        /// then the troops go home. A cancelled march does not arrive: it turns home from where it stands.
        /// </summary>
        void DoArrivalMarch(MarchRequest arg, FieldDetail detail, JobManager.JobTask march)
        {
            var repository = GetSyncDifferenceBuffer().Repository;
            // Valiants are read again from the repository at arrival time, so energy or other
            // changes made after departure are seen.
            var valiants = arg.ValiantId.HasValue ? new[] { repository.Valiants.GetItem(arg.ValiantId.Value) } : null;
            var user = repository.User.Item;
            if (march.Task.IsCanceled)
            {
                ReturnMarch((JobMarch)march.Job, valiants, arg.Soldiers, user);
                return;
            }
            switch (arg.Type)
            {
                case MarchType.Go:
                    var report = CreateReportBattle(arg.Destination, true, true);
                    ReturnMarch(arg.Destination, valiants, arg.Soldiers, user, arrivalResult: CreateMarchArrivalResult(march.JobId, report));
                    break;
                // A gather march counts as one only when the target is a resource; a Collection
                // march to any other target falls to default and simply goes home.
                case MarchType.Collection when detail is IFieldResource gathered:
                    var resource = gathered.Resource;
                    // Only the first valiant outline is passed, or null when there are none; the
                    // collection job starts at amount 0.
                    var collection = JobManager.AddCollection(TimeSpan.FromSeconds(30.0), arg.Destination, user, UserMock.ToOutlines(valiants)?.First(), arg.Soldiers, resource, 0, detail);
                    collection.Task.Then(_ =>
                    {
                        CreateReportCollection(arg.Destination, new[] { resource });
                        ReturnMarch(arg.Destination, valiants, arg.Soldiers, user);
                    }).FireAndForget();
                    break;
                default:
                    ReturnMarch(arg.Destination, valiants, arg.Soldiers, user);
                    break;
            }
        }

        /// <summary>
        /// A field boss march always turns home from the boss with its valiants and no soldiers; it
        /// creates no report and carries no arrival result.
        /// </summary>
        void DoArrivalMarch(MarchFieldBossRequest arg, FieldDetail detail, Task t)
        {
            var repository = GetSyncDifferenceBuffer().Repository;
            ReturnMarch(arg.Destination, arg.ValiantIds.Select(id => repository.Valiants.GetItem(id)), null, repository.User.Item);
        }

        #endregion
    }
}
