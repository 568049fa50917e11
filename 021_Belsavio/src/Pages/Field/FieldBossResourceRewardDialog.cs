/*
 * Shows a field resource's name, description and reward list in a dialog with a fixed localized
 * title, message and Close button. Model values reach the view in two ways: SetData checks and
 * applies a whole model, and SourcePropertyChanged applies a single value again when the source
 * reports a change to DetailName, Description or Rewards. Each binding property is write-only and
 * passes its value straight to a text or to the list view's data context. The model stores only
 * the FieldResourceMaster and reads every value from it on each access.
 */
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio;
using Belsavio.DataModels;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
	[DataContextType(typeof(FieldBossResourceRewardDialogModel))]
	public class FieldBossResourceRewardDialog : DialogBase, IDataContextType
	{
		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _messageText;

		[SerializeField]
		private Text _rewardHeaderText;

		[SerializeField]
		private Text _rewardDescriptionText;

		[SerializeField]
		private ListView _rewardContentListView;

		[SerializeField]
		private CommonButton _closeButton;

		Type IDataContextType.DataContextType => typeof(FieldBossResourceRewardDialogModel);

		protected override void StartInternal()
		{
			this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Reward;
			this._messageText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossResourceRewardDialog.ItemCanBeFoundRarelyWhileGatheringResourceItemBroughtBackCanBeCheckInReport;
			this._closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
			this._closeButton.Sound = SoundEffectNames.Cancel;
			base.Disposables.Add(this._closeButton.Click.Subscribe(() =>
			{
				base.Close();
			}));
		}

		[BindingProperty("DetailName")]
		public string DetailName
		{
			set
			{
				this._rewardHeaderText.text = value;
			}
		}

		[BindingProperty("Description")]
		public string Description
		{
			set
			{
				this._rewardDescriptionText.text = value;
			}
		}

		[BindingProperty("Rewards")]
		public RewardPlan[] Rewards
		{
			set
			{
				// The array is handed to the list view as its data context, exactly as it came
				// from the model.
				_rewardContentListView.DataContext = value;
			}
		}

		public FieldBossResourceRewardDialogModel ViewModel => (FieldBossResourceRewardDialogModel)base.DataContext;

		protected override void SetData(object source)
		{
			// A null source is ignored, and this == null uses Unity's overloaded equality, so
			// nothing is applied once the component has been destroyed.
			if (source != null && !(this == null))
			{
				FieldBossResourceRewardDialogModel fieldBossResourceRewardDialogModel = source as FieldBossResourceRewardDialogModel;
				// Any other non-null type is rejected with an InvalidCastException naming both
				// types, before the base class sees the source.
				if (fieldBossResourceRewardDialogModel == null)
				{
					throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.Pages.Field.FieldBossResourceRewardDialogModel");
				}
				// The base call runs first, and the private overload then pushes all three values
				// to the view.
				base.SetData(source);
				SetData(fieldBossResourceRewardDialogModel);
			}
		}

		private void SetData(FieldBossResourceRewardDialogModel data)
		{
			this.DetailName = data.DetailName;
			this.Description = data.Description;
			this.Rewards = data.Rewards;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			FieldBossResourceRewardDialogModel fieldBossResourceRewardDialogModel = base.DataContext as FieldBossResourceRewardDialogModel;
			if (fieldBossResourceRewardDialogModel == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			FieldBossResourceRewardDialogModel fieldBossResourceRewardDialogModel = base.DataContext as FieldBossResourceRewardDialogModel;
			if (fieldBossResourceRewardDialogModel != null)
			{
				// Each check reads the named property again from the current model, so a change
				// reported under any other name leaves the view untouched.
				if (e.PropertyName == "DetailName")
				{
					this.DetailName = fieldBossResourceRewardDialogModel.DetailName;
				}
				if (e.PropertyName == "Description")
				{
					this.Description = fieldBossResourceRewardDialogModel.Description;
				}
				if (e.PropertyName == "Rewards")
				{
					this.Rewards = fieldBossResourceRewardDialogModel.Rewards;
				}
			}
		}
	}
	public class FieldBossResourceRewardDialogModel
	{
		private FieldResourceMaster _master;

		/// <summary>
		/// Each access reads the master again; this model caches none of these values.
		/// </summary>
		public string DetailName => _master.Name;

		public string Description => _master.Description;

		public RewardPlan[] Rewards => _master.LotteryRewardDisplayMaster.Rewards;

		public FieldBossResourceRewardDialogModel(FieldResourceMaster master)
		{
			_master = master;
		}
	}
}
