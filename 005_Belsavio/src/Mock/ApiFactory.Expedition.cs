/*
 * Serves the expedition calls. Depart draws rewards into _expeditionResult and, unless the
 * departure is instant, starts an expedition job. GetExpeditionStatus and ReceiveExpeditionRewards
 * see that result only once server time reaches its end date. Receiving grants the rewards, logs
 * them in _expeditionCollections for GetCollections, bumps the destination's collection count, and
 * clears the result so the next departure is allowed. This state lives in fields of the factory
 * rather than in the sync repository, so it lasts only as long as the factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
    public partial class ApiFactory
    {
        /// <summary>
        /// The last departure's result, drawn when it departs; it is shown once the expedition is
        /// back and kept until its rewards are received.
        /// </summary>
        ExpeditionResult _expeditionResult;

        /// <summary>
        /// Incremented before use, so result ids start at 1 and never repeat within one factory.
        /// </summary>
        int _expeditionResultId;

        /// <summary>
        /// Set on every departure and never cleared, so the status keeps naming the last
        /// destination after rewards are received.
        /// </summary>
        int? _lastExpeditionDestinationId;

        /// <summary>
        /// The rewards received so far, by destination.
        /// </summary>
        readonly List<(int DestinationId, ExpeditionRewardInfo Reward)> _expeditionCollections = new List<(int, ExpeditionRewardInfo)>();

        void InitializeExpeditionMock()
        {
            Api.RegisterDepartMock(Depart);
            Api.RegisterGetExpeditionStatusMock(GetExpeditionStatus);
            Api.RegisterReceiveExpeditionRewardsMock(ReceiveExpeditionRewards);
            Api.RegisterGetCollectionsMock(GetCollections);
        }

        /// <summary>
        /// One expedition at a time. An instant one is paid in charge coins and is back at once;
        /// otherwise it is away for the destination's required time, as an expedition job.
        /// </summary>
        Task<DepartResponse> Depart(DepartRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // An unknown destination id throws before any state changes.
            var master = Masters.ExpeditionDestinations.FirstOrDefault(x => x.Id == arg.DestinationId)
                ?? throw new DataModels.ApplicationException(ApplicationErrorType.None, arg.DestinationId + "は派遣先に無いものです。");
            if (_expeditionResult != null)
                throw new DataModels.ApplicationException(ApplicationErrorType.None, "派遣中か、報酬を受け取っていない派遣があります。");

            var user = syncDiff.Repository.User.Item.ToOutline();
            var endDate = DateTimeOffset.Now;
            SyncDifference<Job>[] jobs = null;
            // For an instant departure, the job repository prices the required time as an
            // expedition job, and the coins are checked and deducted. The end date stays at now,
            // and no job is sent back.
            if (arg.Instantly)
            {
                var price = syncDiff.Repository.JobRepository.GetInstantlyPrice(master.RequiredSeconds, JobType.Expedition);
                if (syncDiff.Repository.Current.GetPointItem(ParameterCode.ChargeCoin).Value < price)
                    throw new DataModels.ApplicationException(ApplicationErrorType.None, "チャージコインが足りません。");
                syncDiff.AddPoint(ParameterCode.ChargeCoin, -price);
            }
            else
            {
                // Otherwise the end date is the new job's finish time, and the job difference is
                // confirmed into the response.
                endDate = JobManager.AddExpedition(TimeSpan.FromSeconds(master.RequiredSeconds), master.Id, user).Job.FinishDate;
                jobs = syncDiff.ConfirmOnce(SyncRepositoryProperties.Jobs).Jobs;
            }

            // Rewards are drawn at departure, from the destination's lottery count and _random,
            // not at return.
            _expeditionResult = new ExpeditionResult(++_expeditionResultId, master.Id, endDate, master.Name, false,
                Masters.CreateRewards(master.LotteryCount, _random, true).ToArray(), user.Id, new[] { user }, null, master.Abilities);
            _lastExpeditionDestinationId = master.Id;
            return WithDelay(new DepartResponse(jobs, syncDiff.ConfirmReward(), syncDiff.Confirm()));
        }

        Task<GetExpeditionStatusResponse> GetExpeditionStatus(Null arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            return WithDelay(new GetExpeditionStatusResponse(GetReturnedExpedition(syncDiff), _lastExpeditionDestinationId, syncDiff.Confirm()));
        }

        Task<ReceiveExpeditionRewardsResponse> ReceiveExpeditionRewards(ReceiveExpeditionRewardsRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var result = GetReturnedExpedition(syncDiff);
            // This also throws when nothing has returned yet, since a null result never equals the
            // id.
            if (result?.Id != arg.ResultId)
                throw new DataModels.ApplicationException(ApplicationErrorType.None, arg.ResultId + "は受け取れる派遣結果ではありません。");

            syncDiff.Receive(result.Rewards);
            _expeditionCollections.AddRange(result.Rewards.Select(x => (result.DestinationMasterId, new ExpeditionRewardInfo(_expeditionCollections.Count + 1, x))));
            _expeditionResult = null;

            // The destination's collection counts one more return.
            var count = syncDiff.Repository.ExpeditionCollectionStatuses.Items.FirstOrDefault(x => x.DestinationMasterId == result.DestinationMasterId)?.CollectionCount ?? 0;
            var status = new ExpeditionCollectionStatus(result.DestinationMasterId, count + 1);
            var diff = count == 0
                ? syncDiff.Add(SyncRepositoryProperties.ExpeditionCollectionStatuses, status)
                : syncDiff.Update(SyncRepositoryProperties.ExpeditionCollectionStatuses, status);
            syncDiff.ConfirmOnce(SyncRepositoryProperties.ExpeditionCollectionStatuses);
            return WithDelay(new ReceiveExpeditionRewardsResponse(diff, syncDiff.ConfirmReward(), syncDiff.Confirm()));
        }

        Task<GetCollectionsResponse> GetCollections(GetCollectionsRequest arg)
        {
            // Reads only the in-memory list, not the sync buffer.
            var rewards = _expeditionCollections.Where(x => x.DestinationId == arg.DestinationId).Select(x => x.Reward).ToArray();
            return WithDelay(new GetCollectionsResponse(rewards));
        }

        /// <summary>
        /// With no result, the lifted comparison is false, so null is returned; a result counts as
        /// returned once server time reaches its end date.
        /// </summary>
        ExpeditionResult GetReturnedExpedition(SyncDifferenceBuffer syncDiff) =>
            _expeditionResult?.EndDate <= syncDiff.Repository.Time.CurrentServerTime ? _expeditionResult : null;
    }
}
