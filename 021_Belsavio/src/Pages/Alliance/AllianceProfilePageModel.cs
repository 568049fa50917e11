/*
 * Backs the profile page of an alliance that may or may not be the player's own. LoadIterator
 * waits for the detail, works out whether the player may join or edit, stores these, then waits
 * for the achievements request. That request is built from Detail, so Detail must be set first.
 * Achievements are turned into eight content models, a point entry and a rank entry for each of
 * four achievement kinds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using I2.Loc;

namespace Belsavio.Pages.Alliance
{
	public class AllianceProfilePageModel : BindableBase
	{
		AllianceProfileAchievementContentModel[] _achievements;
		bool _canJoinAlliance;

		public AllianceProfilePageModel(AllianceGroupModel groupModel)
		{
			GroupModel = groupModel;
		}

		internal AllianceGroupModel GroupModel { get; private set; }

		public Task LoadAsync()
		{
			return TaskHelper.StartCoroutine(LoadIterator());
		}

		private IEnumerator LoadIterator()
		{
			var t = GroupModel.GetAllianceDetailAsync(force: false);
			yield return t;

			var allianceDetail = t.Result.Detail;
			var isOwnAlliance = GroupModel.IsOwnAlliance(allianceDetail.Outline);
			// Joining needs the group-level permission, a non-full alliance and no pending join
			// request; a null HasJoinRequest counts as no request.
			var canJoinAlliance = GroupModel.CanJoinAlliance && !allianceDetail.Outline.IsFullMember && !(t.Result.HasJoinRequest ?? false);
			var canEditProfile = isOwnAlliance && GroupModel.CanEditProfile();

			// Assigned before GetAllianceAchievementsAsync runs, because that method reads Detail.
			Detail = allianceDetail;
			CanJoinAlliance = canJoinAlliance;
			CanEditProfile = canEditProfile;

			yield return GetAllianceAchievementsAsync();
		}

		public Task GetAllianceAchievementsAsync()
		{
			// Ids are sent only when they differ from the player's own: a detail on the player's
			// present world gives a null worldId, and the player's own alliance gives a null
			// allianceId.
			var worldId = (GroupModel.Player.Item.PresentWorldId == Detail.WorldId) ?
			              null : (int?)Detail.WorldId;
			var allianceId = GroupModel.IsOwnAlliance(Detail.Outline) ? null : (int? ) Detail.Id;

			return GroupModel.GetAllianceAchievementsForAllianceProfilePageAsync(worldId, allianceId)
				.OnSuccess(r => Achievements = ToContentModels(r).ToArray());
		}

		private IEnumerable<AllianceProfileAchievementContentModel> ToContentModels(GetAllianceAchievementsForAllianceProfilePageResponse response)
		{
			var achievements = new[] {
				response.PowerAchievement,
				response.FieldBossKillsAchievement,
				response.SoldierKillsAchievementByAttack,
				response.SoldierKillsAchievementByDefense
			};
			var rankingName = ScriptLocalization.TermDefinition.Ranking;
			var numberingName = ScriptLocalization.TermDefinition.Rank;
			// i runs from 0 to 7 across the pairs: power gets 0 and 1, field boss kills 2 and 3,
			// and so on, so point entries get even indexes and rank entries odd ones.
			int i = 0;
			foreach (var a in achievements)
			{
				yield return a.ToAchievementPointContent(i++);
				yield return a.ToAchievementRankContent(rankingName, numberingName, i++);
			}
		}

		public AllianceDetail Detail { get; private set; }

		public AllianceOutline Outline { get { return Detail.Outline; } }

		public MemorialTitleOutline MemorialTitle { get { return Outline.MemorialTitle; } }

		public IUser Leader { get { return Detail.Leader.User; } }

		public string MemberCount { get { return Outline.MemberCount + ScriptLocalization.TermDefinition.DelimiterSlash + Outline.MaxMember; } }

		public bool RequiresApproval { get { return Outline.RequiresApproval ?? false; } }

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

		/// <summary>
		/// Unlike Achievements and CanJoinAlliance, this and Detail raise no change notification
		/// when set.
		/// </summary>
		public bool CanEditProfile { get; private set; }

		internal void SetCanJoinAlliance(bool value)
		{
			// Goes through the private setter, so a changed value raises a notification.
			CanJoinAlliance = value;
		}
	}
}
