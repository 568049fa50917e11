/*
 * Lists a field boss's rewards in three sections: first-attack rewards, rewards dropped with each
 * attack, and alliance gifts whose header and description depend on the kind of boss. The model
 * builds all three arrays once from a FieldBossMaster in its constructor, flattening lottery
 * display masters into RewardPlan arrays, and derives the alliance gift type from the unique and
 * drifting flags. The dialog sets fixed localized texts in StartInternal, and through OnStart it
 * applies the model both when a model is already present at start and whenever the data context
 * changes later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio;
using Belsavio.DataModels;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
	[DataContextType(typeof(FieldBossRewardDialogModel))]
	public class FieldBossRewardDialog : DialogBase, IDataContextType
	{
		/// <summary>
		/// One reward section as laid out in the inspector: its container object, its header and
		/// description texts, and the list showing its rewards.
		/// </summary>
		[Serializable]
		private struct ContentProperty
		{
			[SerializeField]
			private GameObject _group;

			[SerializeField]
			private Text _header;

			[SerializeField]
			private Text _description;

			[SerializeField]
			private ListView _listView;

			public GameObject Group
			{
				get
				{
					return _group;
				}
				set
				{
					_group = value;
				}
			}

			public Text Header
			{
				get
				{
					return _header;
				}
				set
				{
					_header = value;
				}
			}

			public Text Description
			{
				get
				{
					return _description;
				}
				set
				{
					_description = value;
				}
			}

			public ListView ListView
			{
				get
				{
					return _listView;
				}
				set
				{
					_listView = value;
				}
			}
		}

		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private List<ContentProperty> _contents;

		[SerializeField]
		private Text _allianceGiftHeaderText;

		[SerializeField]
		private Text _allianceGiftDescriptionText;

		[SerializeField]
		private ListView _allianceGiftListView;

		[SerializeField]
		private CommonButton _closeButton;

		Type IDataContextType.DataContextType => typeof(FieldBossRewardDialogModel);

		public FieldBossRewardDialogModel ViewModel => (FieldBossRewardDialogModel)base.DataContext;

		private void OnStart()
		{
			// Applies all four values again whenever a new data context arrives; the block after
			// it covers a context that was already set when the dialog started.
			this.DataContextChanged.Subscribe(delegate(object dc)
			{
				if (this.ViewModel != null)
				{
					SetFirstAttackRewards((this.ViewModel == null) ? null : this.ViewModel.FirstAttackRewards);
					SetRewards((this.ViewModel == null) ? null : this.ViewModel.Rewards);
					SetAllianceGifts((this.ViewModel == null) ? null : this.ViewModel.AllianceGifts);
					SetAllianceGiftsType((this.ViewModel == null) ? FieldBossRewardDialogModel.AllianceGiftType.LastAttack : this.ViewModel.AllianceGiftsType);
				}
			});
			if (this.ViewModel != null)
			{
				SetFirstAttackRewards((this.ViewModel == null) ? null : this.ViewModel.FirstAttackRewards);
				SetRewards((this.ViewModel == null) ? null : this.ViewModel.Rewards);
				SetAllianceGifts((this.ViewModel == null) ? null : this.ViewModel.AllianceGifts);
				SetAllianceGiftsType((this.ViewModel == null) ? FieldBossRewardDialogModel.AllianceGiftType.LastAttack : this.ViewModel.AllianceGiftsType);
			}
		}

		/// <summary>
		/// _contents must hold the first-attack section at index 0 and the per-attack section at
		/// index 1, so it needs at least two entries for these indexers to work.
		/// </summary>
		private ContentProperty FirstAttackRewardContent => _contents[0];

		private ContentProperty RewardContent => _contents[1];

		protected override void StartInternal()
		{
			OnStart();
			this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Reward;
			this.FirstAttackRewardContent.Header.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossRewardDialog.FirstAttackRewardHeader;
			this.FirstAttackRewardContent.Description.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossRewardDialog.FirstAttackRewardDescription;
			this.RewardContent.Header.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossRewardDialog.AttackReward;
			this.RewardContent.Description.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossRewardDialog.DropItemWithEachAttack;
			this._closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
			this._closeButton.Sound = SoundEffectNames.Cancel;
			base.Disposables.Add(this._closeButton.Click.Subscribe(() =>
			{
				base.Close();
			}));
		}

		private void SetFirstAttackRewards(RewardPlan[] value)
		{
			// The first-attack section is shown only when there is at least one reward, and value
			// must not be null because Any() is called on it.
			this.FirstAttackRewardContent.Group.SetActive(value.Any());
			this.FirstAttackRewardContent.ListView.DataContext = value;
		}

		private void SetRewards(RewardPlan[] value)
		{
			this.RewardContent.ListView.DataContext = value;
		}

		private void SetAllianceGifts(RewardPlanAllianceGift[] value)
		{
			_allianceGiftListView.DataContext = value;
		}

		private void SetAllianceGiftsType(FieldBossRewardDialogModel.AllianceGiftType value)
		{
			// LastAttack and any value not listed fall into the same branch, so only
			// MostDamagedAlliance gets the alliance ranking texts.
			switch (value)
			{
			case FieldBossRewardDialogModel.AllianceGiftType.MostDamagedAlliance:
				this._allianceGiftHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossRewardDialog.NumberOneInAllianceRankingReward;
				this._allianceGiftDescriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossRewardDialog.RewardToAllMemberOfAllianceWithMostDamageDealtRewardWillBeSentToAlliancePresent;
				break;
			case FieldBossRewardDialogModel.AllianceGiftType.LastAttack:
			default:
				this._allianceGiftHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossRewardDialog.FinalAttackReward;
				this._allianceGiftDescriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossRewardDialog.RewardToAllMemberOfAllianceWhichMadeFinalAttackToMonsterRewardWillBeSentToAlliancePresent;
				break;
			}
		}
	}
	public class FieldBossRewardDialogModel
	{
		private bool _isUnique;

		private bool _isDrifting;

		public RewardPlan[] FirstAttackRewards { get; private set; }

		public RewardPlan[] Rewards { get; private set; }

		public RewardPlanAllianceGift[] AllianceGifts { get; private set; }

		/// <summary>
		/// Unique or drifting bosses use MostDamagedAlliance. For example, IsUniqueBoss null and
		/// IsDriftingBoss true give _isUnique false and _isDrifting true, so the result is
		/// MostDamagedAlliance. Only when both flags are false is it LastAttack.
		/// </summary>
		public AllianceGiftType AllianceGiftsType
		{
			get
			{
				if (_isUnique || _isDrifting)
				{
					return AllianceGiftType.MostDamagedAlliance;
				}
				return AllianceGiftType.LastAttack;
			}
		}

		public FieldBossRewardDialogModel(FieldBossMaster master)
		{
			// The first-attack display masters are read only when their id list is non-null;
			// otherwise masters stays null and CreateRewardPlans returns null for it.
			IEnumerable<LotteryRewardDisplayMaster> masters = ((master.FirstAttackLotteryRewardDisplayMasterIds == null) ? null : master.FirstAttackLotteryRewardDisplayMasters);
			FirstAttackRewards = EnumerableEx.EmptyIfNull<RewardPlan>(CreateRewardPlans(masters)).ToArray();
			// The single per-attack display master is wrapped in a one-element sequence so it goes
			// through the same flattening as the first-attack masters.
			Rewards = EnumerableEx.EmptyIfNull<RewardPlan>(CreateRewardPlans(EnumerableEx.Singleton<LotteryRewardDisplayMaster>(master.LotteryRewardDisplayMaster))).ToArray();
			AllianceGifts = master.AllianceGiftMaster.Select((AllianceGiftMaster x) => x.ToRewardPlan()).ToArray();
			// A missing IsUniqueBoss value counts as not unique.
			this._isUnique = master.IsUniqueBoss ?? false;
			this._isDrifting = master.IsDriftingBoss;
		}

		/// <summary>
		/// Returns null for a null input rather than an empty sequence, leaving that case to the
		/// caller's EmptyIfNull wrapper.
		/// </summary>
		private IEnumerable<RewardPlan> CreateRewardPlans(IEnumerable<LotteryRewardDisplayMaster> masters)
		{
			if (masters == null)
			{
				return null;
			}
			// The rewards of all masters are joined in order into one sequence and passed through
			// Fold, and each remaining plan is replaced by its Clone() result before the array is
			// built.
			return (from x in EnumerableEx.EmptyIfNull<RewardPlan>(masters.SelectMany((LotteryRewardDisplayMaster x) => x.Rewards)).Fold()
				select x.Clone()).ToArray();
		}

		public enum AllianceGiftType
		{
			LastAttack = 0,
			MostDamagedAlliance = 1
		}
	}
}
