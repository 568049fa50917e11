/*
 * Gives the profile screens one entry point that passes calls through to the profile, ranking and
 * alliance APIs on Parent. World ids are converted with the player's ConvertWorldIdForApi before
 * most calls, and null lists in responses become empty sequences. The player's own record comes
 * from Parent.Repository.User and drives relationship, permission and title checks. An effective
 * title can be assigned only by a player whose title is king-flagged, and only to someone in the
 * player's present world. The towns-needed query always returns zero.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Collections;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio.Inventories;

namespace Belsavio.Models.Children
{
	public class ProfileModel : ChildModelBase
	{
		#region Properties

		private IRankingApi RankingApi => Parent.Api;
		private INotifyItemChangedItem<User> Player => Parent.Repository.User;
		private IProfileApi Api => Parent.Api;

		#endregion

		#region Methods

		// ユーザーのプロフィールを取得する
		public Task<GetUserForProfileResponse> GetUserForProfileAsync(int worldId, int userId, string userName, CancellationToken ct)
		{
			// The conversion depends on the player's own record and may return null, which the API
			// receives as is.
			int? apiWorldId = Player.Item.ConvertWorldIdForApi(worldId);
			return Api.GetUserForProfileAsync(apiWorldId, userId, userName, ct);
		}

		// プロフィールの自己紹介文を変更する
		public Task UpdateProfileCommentAsync(string comment)
			=> Api.UpdateProfileCommentAsync(comment);

		// 獲得称号一覧を取得する
		public Task<IEnumerable<UserAchievement>> GetAchievementsAsync(int worldId, int userId)
		{
			int? apiWorldId = Player.Item.ConvertWorldIdForApi(worldId);
			return RankingApi.GetUserAchievementsAsync(apiWorldId, userId)
				.OnSuccess(r => r.Achievements.EmptyIfNull());
		}

		// アイコンを取得する
		public Task<IEnumerable<Icon>> GetAvailableUserIconsAsync()
			=> Api.GetAvailableUserIconsAsync()
				.OnSuccess(result => result.Icons.AsEnumerable());

		// アイコンを変更する
		public Task UpdateUserIconAsync(int id) => Api.UpdateUserIconAsync(id);

		// 記念称号一覧を取得する
		public Task<IEnumerable<MemorialTitleDetail>> GetMemorialTitlesAsync(int worldId, int? allianceId)
		{
			int? apiWorldId = Player.Item.ConvertWorldIdForApi(worldId);
			return Api.GetUserMemorialTitlesAsync(apiWorldId, allianceId)
				.OnSuccess(r => r.MemorialTitles.EmptyIfNull());
		}

		// 記念称号を変更する
		public Task UpdateMemorialTitleAsync(int? memorialTitleId)
			=> Api.UpdateUserMemorialTitleAsync(memorialTitleId);

		// 異動勧告を実行する
		public Task InduceAsync(int userId, string message)
			=> Parent.Alliance.InduceAsync(userId, message);

		// 他世界のプロフィール情報を取得する
		public Task<GetUserOutlineFromUniverseResponse> GetUserOutlineFromUniverseAsync(string username)
			=> Api.GetUserOutlineFromUniverseAsync(username);

		// ユーザー検索のプロフィールを取得する
		public Task<GetUserOutlineFromWorldResponse> GetUserOutlineFromWorldAsync(int worldId, string username)
			=> Api.GetUserOutlineFromWorldAsync(worldId, username);

		// 捕獲バリアント一覧を取得する
		public Task<IEnumerable<CapturedValiant>> GetCapturedValiantsAsync(int worldId, int userId, CancellationToken ct = default(CancellationToken))
			=> Api.GetCapturedValiantsAsync(worldId, userId, ct)
				.OnSuccess(r => r.Valiants.EmptyIfNull());

		#endregion

		#region Bindable

		// プレイヤーとの関係性
		public UserRelationship GetRelationship(User user)
			=> Player.Item.GetRelationship(user);

		//プレイヤーがユーザーに対して行える権限
		public User.Permission GetPermissionTo(User user)
			=> Player.Item.GetPermissionTo(user);

		//ユーザーの情報の提供元
		public INotifyItemChangedItem<User> GetUserHolder(User user)
		{
			// For the player, the repository's live holder is returned so later changes to the
			// player appear. Every other user gets a holder from InventoryItemHolder.
			switch (Player.Item.GetRelationship(user))
			{
				case UserRelationship.Self:
					return Player;
				default:
					return InventoryItemHolder.GetItemHolder(user);
			}
		}

		// プレイヤーの同盟名
		public string PlayerAllianceName => Player.Item.Alliance?.Name ?? "";

		// プレイヤーの本拠地世界ID
		public int PlayerHomeWordId => Player.Item.HomeWorldId;

		//効果称号を付与できるか
		public bool CanAssignEffectiveTitle(User target)
		{

			var player = Player.Item;
			// The comparison with true treats a missing master or a null IsKing as "not king", so
			// the method returns false.
			if (player.EffectiveTitleMaster?.IsKing != true) return false;
			//王ならば、同じ世界にいる人にのみ付与可能
			return target.PresentWorldId == player.PresentWorldId;
		}

		/// <summary>
		/// Queries by the player's HomeWorldId, whereas the assign checks compare present worlds.
		/// </summary>
		public Task<GetEffectiveTitleHoldersResponse> GetEffectiveTitleHoldersInHomeWorldAsync(CancellationToken ct)
		{
			//ホーム世界の人を返す
			return Parent.Alliance.GetEffectiveTitleHoldersAsync(Player.Item.HomeWorldId, ct);
		}

		//効果称号の付与
		public Task GiveEffectiveTitleAsync(int userId, int effectiveTitleMasterId, CancellationToken ct)
			=> Parent.Alliance.GiveEffectiveTitleAsync(userId, effectiveTitleMasterId, ct);

		/// <summary>
		/// The towns a player must hold to take an effective title from the player. No part holds towns, so none are
		/// needed.
		/// </summary>
		public Task<int?> GetAssignEffectiveTitleNumberOfTownsNeededAsync(int userId, int worldId, string userName, CancellationToken ct)
			=> Task.FromResult<int?>(0);

		/// <summary>
		/// Gives the user the first effective title below a king's, when the player may assign titles in that world
		/// (a king, in the same world); true once given, false when the player may not.
		/// </summary>
		public Task<bool> AssignEffectiveTitleAsync(int userId, int worldId, string userName, CancellationToken ct)
		{
			var player = Player.Item;
			// Picks the first title in master order that is not king-flagged, with a null IsKing
			// counted as not king. For example, if the first entry is king-flagged and the second
			// is not, the second is used.
			var title = Parent.Masters.OrderedEffectiveTitles.FirstOrDefault(x => !(x.IsKing ?? false));
			// Fails fast without calling the API if the player is not king-flagged, if the world
			// differs from the player's present world, or if no such title exists.
			if (player.EffectiveTitleMaster?.IsKing != true || worldId != player.PresentWorldId || title == null)
				return Task.FromResult(false);
			// The result becomes true only on the success path of the give task.
			return GiveEffectiveTitleAsync(userId, title.Id, ct).OnSuccess(() => true);
		}

		#endregion

	}
}
