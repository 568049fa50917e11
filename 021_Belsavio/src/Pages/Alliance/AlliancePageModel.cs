/*
 * Backs the page for the player's own alliance, loading the alliance detail and the player through
 * the group model and keeping badge counts, rally counts and the detail itself current. LoadAsync
 * runs a coroutine that waits for the detail, stores it and the player, then starts an
 * achievements request without waiting for it. OnFirstAttaching subscribes to detail updates,
 * badge changes and both rally inventories, adding each subscription to Disposables. Outline,
 * IsLeader, CanApproveApplicants and CurrentAllianceId read Detail or _player directly, so they
 * need a finished load first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using I2.Loc;

namespace Belsavio.Pages.Alliance
{
	public class AlliancePageModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// Assigned only at the end of LoadIterator; IsLeader and CanApproveApplicants dereference
		/// it, so they need the load to have finished.
		/// </summary>
		public User _player;

		/// <summary>
		/// Sent rallies (isSent: true) and received ones (isSent: false) are fetched once in the
		/// constructor; their item counts become AllianceAttackCount and AllianceDefenseCount.
		/// </summary>
		private INotifyItemChangedInventory<RallyAttackInfo> _allianceAttack;
		private INotifyItemChangedInventory<RallyAttackInfo> _allianceDefense;
		private AllianceDetail _detail;

		public AlliancePageModel(AllianceGroupModel groupModel)
		{
			GroupModel = groupModel;
			_allianceAttack = GroupModel.AllianceModel.GetRallyAttacks(isSent: true);
			_allianceDefense = GroupModel.AllianceModel.GetRallyAttacks(isSent: false);
		}

		internal AllianceGroupModel GroupModel { get; private set; }

		BadgeModel BadgeModel
		{
			get { return GroupModel.BadgeModel; }
		}

		public Task LoadAsync()
		{
			return TaskHelper.StartCoroutine(LoadIterator());
		}

		private IEnumerator LoadIterator()
		{
			// The task is yielded to the coroutine runner, so Result is read only after it
			// completes.
			var t = GroupModel.GetAllianceDetailAsync(false);
			yield return t;
			Detail = t.Result.Detail;
			_player = GroupModel.Player.Item;
			// Not awaited, so LoadAsync can complete before Achievements is set.
			GetAllianceAchievementsAsync().FireAndForget();
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			Disposables.Add(
				GroupModel.MyAllianceDetail.ItemUpdated().Subscribe(detail => Detail = detail));

			// Seeds the counts from the badges present now, before subscribing to later changes.
			foreach (var badge in BadgeModel.Badges)
			{
				OnBadgeChanged(badge);
			}
			Disposables.Add(
				BadgeModel.BadgeChanged.Subscribe(OnBadgeChanged));

			Disposables.Add(_allianceAttack.Changed.Subscribe(x => UpdateRallyAttackBadge()));
			Disposables.Add(_allianceDefense.Changed.Subscribe(x => UpdateRallyAttackBadge()));
			// Gives correct counts before either inventory reports a change.
			UpdateRallyAttackBadge();
		}

		private void UpdateRallyAttackBadge()
		{
			// Both counts are recomputed by enumerating Items whenever either inventory changes.
			AllianceAttackCount = _allianceAttack.Items.Count();
			AllianceDefenseCount = _allianceDefense.Items.Count();
		}

		/// <summary>
		/// Cached event args, reused on every notification instead of allocated per change.
		/// </summary>
		static readonly PropertyChangedEventArgs AchievementsProperty = new PropertyChangedEventArgs("Achievements");

		/// <summary>
		/// Holds the backing storage of the notifying properties; each setter passes a ref to one
		/// field of _value into SetProperty.
		/// </summary>
		private struct NotifyRecord
		{
			public GetAllianceAchievementsForAlliancePageResponse Achievements;
			public int HelpRequestCount;
			public int FieldBossHelpRequestCount;
			public int GiftCount;
			public bool IsActiveAllianceBoardBadge;
			public int AllianceAttackCount;
			public int AllianceDefenseCount;
		}

		NotifyRecord _value;

		public GetAllianceAchievementsForAlliancePageResponse Achievements
		{
			get { return _value.Achievements; }
			set { SetProperty(ref _value.Achievements, value, AchievementsProperty); }
		}

		public Task GetAllianceAchievementsAsync()
		{
			return GroupModel.GetAllianceAchievementsForAlliancePageAsync().OnSuccess(r => Achievements = r);
		}

		static readonly PropertyChangedEventArgs HelpRequestCountProperty = new PropertyChangedEventArgs("HelpRequestCount");
		static readonly PropertyChangedEventArgs FieldBossHelpRequestCountProperty = new PropertyChangedEventArgs("FieldBossHelpRequestCount");
		static readonly PropertyChangedEventArgs GiftCountProperty = new PropertyChangedEventArgs("GiftCount");
		static readonly PropertyChangedEventArgs IsActiveAllianceBoardBadgeProperty = new PropertyChangedEventArgs("IsActiveAllianceBoardBadge");
		static readonly PropertyChangedEventArgs AllianceAttackCountProperty = new PropertyChangedEventArgs("AllianceAttackCount");
		static readonly PropertyChangedEventArgs AllianceDefenseCountProperty = new PropertyChangedEventArgs("AllianceDefenseCount");

		/// <summary>
		/// Badge types other than these four are ignored. AllianceBoard becomes a flag: a count of
		/// 3 sets it true, 0 sets it false.
		/// </summary>
		private void OnBadgeChanged(Badge badge)
		{
			switch (badge.Type)
			{
				case BadgeType.HelpRequest:
					HelpRequestCount = badge.Count;
					break;
				case BadgeType.FieldBossHelpRequests:
					FieldBossHelpRequestCount = badge.Count;
					break;
				case BadgeType.AllianceGift:
					GiftCount = badge.Count;
					break;
				case BadgeType.AllianceBoard:
					IsActiveAllianceBoardBadge = (badge.Count > 0);
					break;
			}
		}

		public int HelpRequestCount
		{
			get { return _value.HelpRequestCount; }
			set { SetProperty(ref _value.HelpRequestCount, value, HelpRequestCountProperty); }
		}

		public int FieldBossHelpRequestCount
		{
			get { return _value.FieldBossHelpRequestCount; }
			set { SetProperty(ref _value.FieldBossHelpRequestCount, value, FieldBossHelpRequestCountProperty); }
		}

		public int GiftCount
		{
			get { return _value.GiftCount; }
			set { SetProperty(ref _value.GiftCount, value, GiftCountProperty); }
		}

		public bool IsActiveAllianceBoardBadge
		{
			get { return _value.IsActiveAllianceBoardBadge; }
			set { SetProperty(ref _value.IsActiveAllianceBoardBadge, value, IsActiveAllianceBoardBadgeProperty); }
		}

		public int AllianceAttackCount
		{
			get { return _value.AllianceAttackCount; }
			set { SetProperty(ref _value.AllianceAttackCount, value, AllianceAttackCountProperty); }
		}

		public int AllianceDefenseCount
		{
			get { return _value.AllianceDefenseCount; }
			set { SetProperty(ref _value.AllianceDefenseCount, value, AllianceDefenseCountProperty); }
		}

		public AllianceDetail Detail
		{
			get { return _detail; }
			private set
			{
				// Outline and CanApproveApplicants are derived from Detail, so they are announced
				// only when SetProperty reports an actual change.
				if (SetProperty(ref _detail, value))
				{
					OnPropertyChanged("Outline");
					OnPropertyChanged("CanApproveApplicants");
				}
			}
		}

		public AllianceOutline Outline { get { return Detail.Outline; } }

		public bool IsLeader
		{
			get { return Detail.LeaderUserId == _player.Id; }
		}

		public bool CanApproveApplicants
		{
			get {
				// Requires both the ApproveApplicants authority flag and at least one applicant; a
				// null ApplicantsCount counts as none, as does 0.
				if (!_player.AllianceAuthorityType.HasFlag(AllianceAuthorityType.ApproveApplicants)) return false;
				if (!Detail.ApplicantsCount.HasValue || Detail.ApplicantsCount.Value == 0) return false;
				return true;
			}
		}

		public Task LeaveAllianceAsync()
		{
			// Leaves the alliance identified by the currently held Detail.
			return GroupModel.LeaveAllianceAsync(Detail.Id);
		}

		public IEnumerable<string> GetValidationAllianceLeavingMessage()
		{
			// Produces one localized message per blocking reason; only the unreceived-gift flag
			// yields one, so an empty sequence means no message to show.
			LeaveAllianceValidationResultType validate = GroupModel.ValidateAllianceLeaving();
			if (validate.HasFlag(LeaveAllianceValidationResultType.NotReceivedAllianceGift))
			{
				yield return ScriptLocalization.TermDefinition.PresentOfNonReceipt;
			}
		}

		internal AllianceManagementMenuDialogModel CreateAllianceManagementMenuDialogModel()
		{
			return new AllianceManagementMenuDialogModel(GroupModel);
		}

		public int CurrentAllianceId
		{
			get { return Detail.Id; }
		}
	}
}
