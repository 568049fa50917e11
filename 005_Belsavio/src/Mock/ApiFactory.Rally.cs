/*
 * Mock handlers for rally attacks, kept in memory inside ApiFactory. PromoteRallyAttack adds a
 * rally to the sync repository and queues a preparation job. When that job's task completes,
 * MarchRallyAttack starts the march, moves the rally's finish date to the march's, and removes the
 * rally when the march task completes. JoinRallyAttack sends a member's soldiers to the promoter's
 * city, and GetSentRallyAttackDetail rebuilds the attendee list from JobManager's jobs. The
 * handlers share the _rallyAttackId counter, the sync difference buffer and JobManager's job list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Mock
{
    public partial class ApiFactory
    {
        /// <summary>
        /// Last rally id handed out. PromoteRallyAttack pre-increments it, so ids start at 1 and
        /// each promotion in this instance gets a new one.
        /// </summary>
        int _rallyAttackId;

        void InitializeRallyAttackMock()
        {
            Api.RegisterPromoteRallyAttackMock(PromoteRallyAttack);
            Api.RegisterJoinRallyAttackMock(JoinRallyAttack);
            Api.RegisterGetSentRallyAttackDetailMock(GetSentRallyAttackDetail);
        }

        /// <summary>
        /// An alliance member gathers a rally in the city for the chosen duration; when the
        /// preparation ends, the rally marches on its destination.
        /// </summary>
        Task<PromoteRallyAttackResponse> PromoteRallyAttack(PromoteRallyAttackRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var repository = syncDiff.Repository;
            // An unknown duration id, or a user outside any alliance, is refused with
            // ApplicationException before _rallyAttackId is incremented, so a refused call uses up
            // no id.
            var duration = Masters.GetRallyPreparationDurationMaster(arg.DurationMasterId)
                ?? throw new DataModels.ApplicationException(ApplicationErrorType.None, arg.DurationMasterId + "は集結時間に無いものです。");
            var user = repository.User.Item;
            if (!user.HasAlliance)
                throw new DataModels.ApplicationException(ApplicationErrorType.None, "同盟に入っていないと集結攻撃を発起できません。");

            var now = DateTimeOffset.Now;
            // The rally runs from now to now plus the preparation time. For DurationSeconds 300
            // requested at time T, it finishes at T+300 s until MarchRallyAttack replaces that
            // date.
            var rally = new RallyAttackInfo(++_rallyAttackId, _field.GetEmpire(user.Id), _field.GetFieldDetail(arg.Destination), now, now.AddSeconds(duration.DurationSeconds), null, null);
            var rallyDiff = syncDiff.Add(SyncRepositoryProperties.RallyAttacks, rally);
            syncDiff.ConfirmOnce(SyncRepositoryProperties.RallyAttacks);
            var valiant = repository.Valiants.GetItem(arg.ValiantId);
            // The continuation passes the rally id rather than the object, so MarchRallyAttack
            // reads the rally back from the repository. FireAndForget lets the response return
            // without waiting for the preparation.
            var preparation = JobManager.AddRallyPreparation(TimeSpan.FromSeconds(duration.DurationSeconds), rally.Id, user.ToOutline(), valiant.Info, arg.SendingSoldiers);
            preparation.Task.Then(_ => MarchRallyAttack(rally.Id, valiant, arg.SendingSoldiers)).FireAndForget();

            var jobs = syncDiff.ConfirmOnce(SyncRepositoryProperties.Jobs).Jobs;
            return WithDelay(new PromoteRallyAttackResponse(rallyDiff, null, jobs, null, syncDiff.Confirm()));
        }

        /// <summary>
        /// The rally's march from the promoter's city; the rally ends when it is back.
        /// </summary>
        void MarchRallyAttack(int rallyAttackId, Valiant valiant, Soldier[] soldiers)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var repository = syncDiff.Repository;
            var rally = repository.RallyAttacks.GetItem(rallyAttackId);
            var origin = (PositionIndex)repository.CityPosition.Item;
            var destination = rally.Destination;
            var march = JobManager.AddMarch(GetRequiredTime(origin, destination.Position, soldiers, new[] { valiant }, repository.OffenseSoldierRepository, MarchType.RallyAttack),
                origin, destination.Position, repository.User.Item.ToOutline(), UserMock.ToOutlines(new[] { valiant }), soldiers, null, MarchType.RallyAttack,
                null, destination, CreateFieldDestinationInfo(destination), null);
            // The finish date moves from the end of preparation to the end of the march, and
            // Update puts that change into the synced RallyAttacks.
            rally.FinishDate = march.Job.FinishDate;
            syncDiff.Update(SyncRepositoryProperties.RallyAttacks, rally);
            // The removal takes a fresh buffer when the march task completes rather than reusing
            // this one, which was obtained earlier.
            march.Task.Then(_ => GetSyncDifferenceBuffer().Remove(SyncRepositoryProperties.RallyAttacks, rally)).FireAndForget();
        }

        /// <summary>
        /// A member joins another's rally still gathering: the soldiers march to the promoter's city.
        /// </summary>
        Task<JoinRallyAttackResponse> JoinRallyAttack(JoinRallyAttackRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var repository = syncDiff.Repository;
            // A missing id yields null here, not an exception. The rally is refused if it is
            // absent, no longer marshaling, or promoted by the current user.
            var rally = repository.RallyAttacks.Items.FirstOrDefault(x => x.Id == arg.RallyAttackId);
            if (rally == null || !rally.IsMarshaling || rally.Promoter.User.Id == repository.User.Item.Id)
                throw new DataModels.ApplicationException(ApplicationErrorType.None, arg.RallyAttackId + "は参加できる集結攻撃ではありません。");

            var origin = (PositionIndex)repository.CityPosition.Item;
            // The joiner marches with soldiers only and no valiant, as type RallyMarshal. The
            // rally record is left unchanged, and GetSentRallyAttackDetail selects only
            // RallyAttack marches, so this march is not among its attendees.
            JobManager.AddMarch(GetRequiredTime(origin, rally.Promoter.Position, arg.SendingSoldiers, null, repository.OffenseSoldierRepository, MarchType.RallyMarshal),
                origin, rally.Promoter.Position, repository.User.Item.ToOutline(), null, arg.SendingSoldiers, null, MarchType.RallyMarshal,
                null, rally.Promoter, CreateFieldDestinationInfo(rally.Promoter), null);
            var jobs = syncDiff.ConfirmOnce(SyncRepositoryProperties.Jobs).Jobs;
            return WithDelay(new JoinRallyAttackResponse(jobs, null, syncDiff.Confirm()));
        }

        /// <summary>
        /// Who takes part in a rally the user sent: its preparation and the marches it sent.
        /// </summary>
        Task<GetSentRallyAttackDetailResponse> GetSentRallyAttackDetail(GetSentRallyAttackDetailRequest arg)
        {
            var rally = GetSyncDifferenceBuffer().Repository.RallyAttacks.Items.FirstOrDefault(x => x.Id == arg.RallyAttackId)
                ?? throw new DataModels.ApplicationException(ApplicationErrorType.None, arg.RallyAttackId + "は集結攻撃に無いものです。");
            var preparations = JobManager.Jobs.OfType<JobRallyPreparation>().Where(x => x.RallyAttackId == rally.Id)
                .Select(x => new BattleAttendee(BattleType.RallyPreparation, x.OriginalId, x.StartDate, x.FinishDate, x.UserOutline, x.ValiantInfo, x.Soldiers));
            // Marches are matched by type and the rally's destination position, not by rally id,
            // so any RallyAttack march bound for that position is listed. Preparations come first
            // in the result, then marches.
            var marches = JobManager.Jobs.OfType<JobMarch>().Where(x => x.MarchType == MarchType.RallyAttack && x.Destination == rally.Destination.Position)
                .Select(x => new BattleAttendee(BattleType.RallyAttack, x.OriginalId, x.StartDate, x.FinishDate, x.UserOutline, x.ValiantInfo, x.Soldiers));
            return WithDelay(new GetSentRallyAttackDetailResponse(preparations.Concat(marches).ToArray()));
        }
    }
}
