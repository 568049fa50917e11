using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
    public partial class ApiFactory
    {
        AllianceMission[] _allianceMissions;

        void InitializeAllianceExtrasMock()
        {
            // One mission a master, running for a day; the first is done from the start, its result unread.
            _allianceMissions = Masters.AllianceMissions.Select((m, i) => new AllianceMission(m.Id, i == 0 ? m.CompletionType.RequiredPoint : 0, DateTime.Now.AddDays(1))).ToArray();
            foreach (var mission in _allianceMissions.Where(IsAllianceMissionOver))
                _syncDifferenceBuffer.Add(SyncRepositoryProperties.AllianceMissionResults, new AllianceMissionResult(mission.MasterId, mission.MasterId));
            Api.RegisterGetAllianceMissionsMock(_ => WithDelay(new GetAllianceMissionsResponse(_allianceMissions.Where(x => !IsAllianceMissionOver(x)).ToArray())));
            Api.RegisterGetAllianceMissionHistoriesMock(_ => WithDelay(new GetAllianceMissionHistoriesResponse(_allianceMissions.Where(IsAllianceMissionOver).ToArray())));
            Api.RegisterReadAllianceMissionResultMock(ReadAllianceMissionResult);
            Api.RegisterGiveEffectiveTitleMock(GiveEffectiveTitle);
            Api.RegisterNotifyAllianceBoardItemMock(NotifyAllianceBoardItem);
            Api.RegisterOpenAllAllianceGiftsMock(OpenAllAllianceGifts);
        }

        /// <summary>
        /// Done, or past its end.
        /// </summary>
        bool IsAllianceMissionOver(AllianceMission mission) =>
            mission.Point >= Masters.GetAllianceMission(mission.MasterId).CompletionType.RequiredPoint || mission.EndDate <= DateTimeOffset.Now;

        /// <summary>
        /// Takes the read results away; an id with no result is refused.
        /// </summary>
        Task<ReadAllianceMissionResultResponse> ReadAllianceMissionResult(ReadAllianceMissionResultRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var results = arg.Ids.Select(id => syncDiff.Repository.AllianceMissionResults.Items.First(x => x.Id == id)).ToArray();
            syncDiff.RemoveRange(SyncRepositoryProperties.AllianceMissionResults, results);
            return WithDelay(new ReadAllianceMissionResultResponse(syncDiff.Confirm().AllianceMissionResults));
        }

        /// <summary>
        /// The player or one of the mock's other users takes the title; an unknown user or title is refused.
        /// </summary>
        Task<Null> GiveEffectiveTitle(GiveEffectiveTitleRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            if (Masters.GetEffectiveTitle(arg.EffectiveTitleMasterId) == null)
                throw new InvalidOperationException("no such effective title.");
            var me = syncDiff.Repository.User.Item;
            var user = me.Id == arg.UserId ? me : _otherUsers.First(x => x.Id == arg.UserId);
            user.EffectiveTitleMasterId = arg.EffectiveTitleMasterId;
            if (user == me)
                syncDiff.Update(SyncRepositoryProperties.User, user);
            return WithDelay((Null)null);
        }

        /// <summary>
        /// The board item reaches the members as a notification; an unknown item is refused.
        /// </summary>
        Task<Null> NotifyAllianceBoardItem(NotifyAllianceBoardItemRequest arg)
        {
            var item = _allianceBoardItems.First(x => x.Id == arg.Id);
            GetSyncDifferenceBuffer().Add<Notification>(SyncRepositoryProperties.Notifications, new NotificationEmphasis(0, item.Subject, item.Body, NotificationSoundType.None, 0));
            return WithDelay((Null)null);
        }

        /// <summary>
        /// Opens every gift not yet expired, as OpenAllianceGifts opens the ones named.
        /// </summary>
        Task<OpenAllAllianceGiftsResponse> OpenAllAllianceGifts(Null arg)
        {
            var ids = _allianceGiftManager.AllianceGiftCollection.Items.Where(x => !x.IsExpired).Select(x => x.Id).ToArray();
            return OpenAllianceGifts(new OpenAllianceGiftsRequest(ids)).Then(t =>
                new OpenAllAllianceGiftsResponse(t.Result.Collection.OpenedItems.Where(x => ids.Contains(x.Id)).SelectMany(x => x.Rewards).ToArray(), t.Result.Sync));
        }
    }
}
