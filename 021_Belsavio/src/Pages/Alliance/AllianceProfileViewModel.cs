/*
 * Presents another or the player's own alliance profile from a given detail, with join and edit
 * flags. Achievements are loaded on request and flattened into two content rows per ranking.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
    public class AllianceProfileViewModel : GeneratedCommon.Data.BindableBase
    {
        private readonly AllianceGroupModel _groupModel;

        private AllianceProfileAchievementContentModel[] _achievements;

        private bool _canJoinAlliance;

        public AllianceProfileViewModel(
            AllianceGroupModel model, AllianceDetail allianceDetail, bool canJoinAlliance, bool canEditProfile)
        {
            _groupModel = model;
            Detail = allianceDetail;
            CanJoinAlliance = canJoinAlliance;
            CanEditProfile = canEditProfile;
        }

        public Task GetAllianceAchievementsAsync()
        {
            // WorldId is passed only when the alliance is not on the player's home world, and the
            // alliance id only when it is not the player's own alliance; otherwise null is passed.
            var previousServerWorldId = _groupModel.Player.Item.HomeWorldId == Detail.WorldId ? null : (int?)Detail.WorldId;
            var beforeEntityId = _groupModel.IsOwnAlliance(Detail.Outline) ? null : (int?)Detail.Id;
            return _groupModel.GetAllianceAchievementsForAllianceProfilePageAsync(previousServerWorldId, beforeEntityId)
                .OnSuccess(r => Achievements = ToContentModels(r).ToArray());
        }

        private IEnumerable<AllianceProfileAchievementContentModel> ToContentModels(
            GetAllianceAchievementsForAllianceProfilePageResponse response)
        {
            // Each ranking yields a point row and then a rank row, with indices running from 0 to
            // 7; for example, power takes 0 and 1 and field boss kills take 2 and 3.
            AchievementRanking[] achievements =
            {
                response.PowerAchievement, response.FieldBossKillsAchievement,
                response.SoldierKillsAchievementByAttack, response.SoldierKillsAchievementByDefense
            };
            var rankingName = "ランキング";
            var numberingName = "位";
            var i = 0;
            foreach (AchievementRanking a in achievements)
            {
                yield return a.ToAchievementPointContent(i++);
                yield return a.ToAchievementRankContent(rankingName, numberingName, i++);
            }
        }

        public AllianceDetail Detail { get; private set; }

        public AllianceOutline Outline => Detail.Outline;

        public MemorialTitleOutline MemorialTitle => Outline.MemorialTitle;

        public IUser Leader => Detail.Leader.User;

        /// <summary>
        /// For example, 18 members out of 30 shows as "18/30".
        /// </summary>
        public string MemberCount => Outline.MemberCount + "/" + Outline.MaxMember;

        /// <summary>
        /// A null value counts as not requiring approval.
        /// </summary>
        public bool RequiresApproval => Outline.RequiresApproval ?? false;

        public AllianceProfileAchievementContentModel[] Achievements
        {
            get { return _achievements; }
            private set { SetProperty(ref _achievements, value); }
        }

        public bool CanJoinAlliance
        {
            get { return _canJoinAlliance; }
            private set { SetProperty(ref _canJoinAlliance, value); }
        }

        public bool CanEditProfile { get; private set; }

        /// <summary>
        /// Lets other code in the assembly change the join flag and raise its notification.
        /// </summary>
        internal void SetCanJoinAlliance(bool value)
        {
            CanJoinAlliance = value;
        }
    }
}
