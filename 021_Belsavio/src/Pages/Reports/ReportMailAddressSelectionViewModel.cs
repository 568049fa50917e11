/*
 * Holds the selected report mail destinations, keyed by user id, in a table owned by the
 * ReportGroupModel. It publishes them to the view as a sorted list, a count and a full flag. Every
 * change to the table goes through Invalidate, which recomputes these three values. The
 * constructor seeds the table from earlier selections and prepares the alliance member rows and
 * the whole-alliance pseudo-user. Whole-alliance and individual member selections exclude each
 * other: adding one kind first removes the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Data;
using LibMrs;
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
	public class ReportMailAddressSelectionViewModel : BindableBase
	{
		public ReportMailAddressSelectionViewModel(ReportGroupModel groupModel, IEnumerable<IUser> selectedUsers, User player, IEnumerable<UserForAlliance> allianceMembers)
		{
			GroupModel = groupModel;

			// AnyUser(アライアンス全体送信相当のユーザ)を特別扱いしてあるのでここで生成しておく
			var anyUserAddress = groupModel.ReportModel.GetAnyUser(player.Alliance, player.PresentWorldId);
			AnyUserModel = new ReportMailAddressSelectionContentModel(anyUserAddress);

			if (selectedUsers != null)
			{
				foreach (var user in selectedUsers)
				{
					// Writing by id means a duplicate id in selectedUsers keeps the last entry,
					// and it replaces any entry already in the group model's table for that id.
					SelectedUserAddressTable[user.Id] = new ReportMailAddressSelectionContentModel(user);
				}
			}

			// アライアンス送信リストの作成
			if (player.HasAlliance)
			{
				// Requires a member flagged as alliance leader; otherwise First throws
				// InvalidOperationException. Without an alliance, _allianceMembers and
				// LeaderUserId stay null, so the alliance member methods need the player to have
				// had an alliance at construction.
				LeaderUserId = allianceMembers.First(x => x.User.IsAllianceLeader).Id.AsInt();
				_allianceMembers = allianceMembers
					.Select(x => new ReportMailAddressSelectionForAllianceMemberContentModel(x)).ToArray();
			}

			PlayerIsLonely = !player.HasAlliance || player.HasLonelyAlliance;

			Invalidate();
		}

		// バインド用
		private struct NotifyRecord
		{
			public IEnumerable<ReportMailAddressSelectionContentModel> DestinationUsers;
			public int SelectedCount;
			public bool DestinationUsersIsFull;
			public bool PlayerIsLonely;
		}

		/// <summary>
		/// Backing store for the four bound properties. Each setter passes one of its fields by ref
		/// to SetProperty, with that property's cached event args.
		/// </summary>
		private NotifyRecord _value;

		private static readonly System.ComponentModel.PropertyChangedEventArgs DestinationUsersProperty = new System.ComponentModel.PropertyChangedEventArgs("DestinationUsers");
		private static readonly System.ComponentModel.PropertyChangedEventArgs SelectedCountProperty = new System.ComponentModel.PropertyChangedEventArgs("SelectedCount");
		private static readonly System.ComponentModel.PropertyChangedEventArgs DestinationUsersIsFullProperty = new System.ComponentModel.PropertyChangedEventArgs("DestinationUsersIsFull");
		private static readonly System.ComponentModel.PropertyChangedEventArgs PlayerIsLonelyProperty = new System.ComponentModel.PropertyChangedEventArgs("PlayerIsLonely");

		// ------------------------------
		// コンストラクタ用
		private readonly ReportGroupModel GroupModel;
		private ReportMailAddressSelectionContentModel AnyUserModel;
		private IEnumerable<ReportMailAddressSelectionForAllianceMemberContentModel> _allianceMembers;
		private int? LeaderUserId;

		// バインド用
		public IEnumerable<ReportMailAddressSelectionContentModel> DestinationUsers
		{
			get { return _value.DestinationUsers; }
			set { SetProperty(ref _value.DestinationUsers, value, DestinationUsersProperty); }
		}

		public int SelectedCount
		{
			get { return _value.SelectedCount; }
			set { SetProperty(ref _value.SelectedCount, value, SelectedCountProperty); }
		}

		public bool DestinationUsersIsFull
		{
			get { return _value.DestinationUsersIsFull; }
			set { SetProperty(ref _value.DestinationUsersIsFull, value, DestinationUsersIsFullProperty); }
		}

		public bool PlayerIsLonely
		{
			get { return _value.PlayerIsLonely; }
			set { SetProperty(ref _value.PlayerIsLonely, value, PlayerIsLonelyProperty); }
		}

		// ------------------------------
		// メソッド用
		private Dictionary<int, ReportMailAddressSelectionContentModel> SelectedUserAddressTable
		{
			get { return GroupModel.SelectedUserAddressTable; }
		}

		public void Add(ReportMailAddressSelectionContentModel vm)
		{
			var user = vm.User;
			// A user already in the table is ignored and raises no notification. Fullness is not
			// checked here; the view disables its add controls instead.
			if (!SelectedUserAddressTable.ContainsKey(user.Id))
			{
				SelectedUserAddressTable[user.Id] = vm;
				Invalidate();
			}
		}

		public void AddAllAllianceMembers()
		{
			// Individual alliance members are removed first, so the whole-alliance entry replaces
			// them instead of sitting beside them.
			RemoveAllianceMembers();
			Add(AnyUserModel);
		}

		/// <summary>
		/// Leaves notification to the caller. Remove is a no-op for an absent id, so every member
		/// can be tried.
		/// </summary>
		private void RemoveAllianceMembers()
		{
			foreach (var allianceMember in _allianceMembers)
			{
				SelectedUserAddressTable.Remove(allianceMember.User.Id);
			}
			SelectedUserAddressTable.Remove(AnyUserModel.User.Id);
		}

		public void Remove(ReportMailAddressSelectionContentModel vm)
		{
			var user = vm.User;
			if (SelectedUserAddressTable.Remove(user.Id))
			{
				Invalidate();
			}
		}

		private IEnumerable<ReportMailAddressSelectionContentModel> GetSortedDestinationUsers()
		{
			if (SelectedUserAddressTable.Count == 0)
			{
				return Enumerable.Empty<ReportMailAddressSelectionContentModel>();
			}

			// OrderBy is stable, so the second sort orders by alliance rank descending and keeps
			// ascending id within equal ranks; users with no membership count as rank 0. For ids
			// 9, 3 and 4 with ranks 2, 0 and 2, the result is id 4, then 9, then 3.
			return SelectedUserAddressTable.Values
				.OrderBy(x => x.User.Id)
				.OrderByDescending(x => x.User.AllianceMembership == null ? 0 : x.User.AllianceMembership.Rank);
		}

		private void Invalidate()
		{
			// The returned query is deferred, so Count and Any below enumerate and sort the
			// current table again.
			DestinationUsers = GetSortedDestinationUsers();
			SelectedCount = DestinationUsers.Count();
			// An empty table is never full. Otherwise, full means the count has reached the
			// maximum.
			DestinationUsersIsFull = DestinationUsers.Any() ? DestinationUsers.Count() >= ViewConstants.ReportMailAddressMaxSelectionCount : false;
		}

		public void AddMembers(ReportMailAddressSelectionAllianceMemberDialogResult result)
		{
			if (result == null)
			{
				return;
			}

			RemoveAllianceMembers();

			// First throws if a chosen user is not among the alliance members given at
			// construction.
			foreach (var user in result.SelectedUsers)
			{
				var matchMember = _allianceMembers.First(x => x.User.Id == user.Id);
				SelectedUserAddressTable[user.Id] = matchMember;
			}

			Invalidate();
		}

		public ReportMailAddressSelectionAllianceMemberDialogModel CreateDialogModel()
		{
			var fullAllianceMembers = _allianceMembers.Select(x => x.UserForAlliance).ToArray();
			var alreadySelectedUsers = SelectedUserAddressTable.Values.Select(x => x.User).ToArray();
			// LeaderUserId.Value throws when the player had no alliance at construction.
			return new ReportMailAddressSelectionAllianceMemberDialogModel(fullAllianceMembers, alreadySelectedUsers, LeaderUserId.Value);
		}
	}
}
