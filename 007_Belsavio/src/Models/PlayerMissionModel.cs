/*
 * Reads the player's mission progress and collects mission rewards through the player mission API,
 * and also exposes the repository's sync time and badges. Collecting can queue one reward
 * notification on the parent, and only after the server call succeeds.
 */
using Belsavio.DataModels;
using Belsavio.Models.Notifications.Requests;
using GeneratedCommon.Tasks;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    public class PlayerMissionModel : ChildModelBase
    {
        public SyncTime SyncTime => Parent.Repository.Time;

        public INotifyItemChangedInventory<Badge> Badges => Parent.Repository.Badges;

        IPlayerMissionApi Api => (IPlayerMissionApi)Parent.Api;

        public Task<PlayerMissionProgress[]> GetPlayerMissionsAsync()
            => Api.GetPlayerMissionsAsync().OnSuccess(r => r.PlayerMissions);

        /// <summary>
        /// The missions are enumerated twice, once for the ids and again for the notice, so a lazy
        /// sequence runs twice; when isSendNotice is true the sequence must be non-empty because
        /// First is called.
        /// </summary>
        public Task<PlayerMissionProgress[]> CollectPlayerMissionRewardAsync(IEnumerable<PlayerMissionProgress> missions, bool isSendNotice, CancellationToken ct)
        {
            var missionIds = missions.Select(x => new PlayerMissionIdentity(x.SelectionMasterId, x.Info.Id)).ToArray();
            return Api.CollectPlayerMissionRewardsAsync(missionIds, ct)
                .OnSuccess(r =>
                {
                    // The notice is built from the first mission's rewards only, while the
                    // returned progress comes from the server response.
                    if (isSendNotice)
                        Parent.Notification.Enqueue(CreateNotification(missions.First()));
                    return r.PlayerMissions;
                });
        }

        NotificationRequest CreateNotification(PlayerMissionProgress mission)
            => new NotificationCollectPlayerMissionReward(mission.Info.Rewards);
    }
}
