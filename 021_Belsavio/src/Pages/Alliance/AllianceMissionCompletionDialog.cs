/*
 * Shows completed alliance missions and their rewards in two list views, then marks those results
 * as read when the player closes the dialog. StartInternal calls OnStart, which subscribes to
 * DataContextChanged so both lists refresh whenever a new model is assigned. OnStart also fills
 * the lists at once if a model is already present. StartInternal then sets the localized texts and
 * wires the close button.
 */
using System;
using System.Threading.Tasks;
using I2.Loc;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
	[DataContextType(typeof(AllianceMissionCompletionDialogModel))]
	public class AllianceMissionCompletionDialog : DialogBase, IDataContextType
	{
		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _descriptionText;

		[SerializeField]
		private Text _missionHeaderText;

		[SerializeField]
		private ListView _missionListView;

		[SerializeField]
		private Text _noteText;

		[SerializeField]
		private Text _rewardHeaderText;

		[SerializeField]
		private ListView _rewardListView;

		[SerializeField]
		private CommonButton _closeButton;

		private void OnStart()
		{
			this.DataContextChanged.Subscribe(delegate (object dc)
			{
				if (this.ViewModel == null)
				{
					return;
				}
				this.SetMissions(this.ViewModel == null ? null : this.ViewModel.Missions);
				this.SetRewards(this.ViewModel == null ? null : this.ViewModel.Rewards);
			});
			if (this.ViewModel != null)
			{
				this.SetMissions(this.ViewModel == null ? null : this.ViewModel.Missions);
				this.SetRewards(this.ViewModel == null ? null : this.ViewModel.Rewards);
			}
		}

		protected override void StartInternal()
		{
			this.OnStart();
			this._titleText.text = ScriptLocalization.TermDefinition_AllianceMissionCompletionDialog.AllianceMission;
			this._descriptionText.text = ScriptLocalization.TermDefinition_AllianceMissionCompletionDialog.Description;
			this._missionHeaderText.text = ScriptLocalization.TermDefinition_AllianceMissionCompletionDialog.MissionHeader;
			this._rewardHeaderText.text = ScriptLocalization.TermDefinition_AllianceMissionCompletionDialog.RewardHeader;
			this._noteText.text = ScriptLocalization.TermDefinition_AllianceMissionCompletionDialog.Note;
			this._closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
			this._closeButton.Sound = SoundEffectNames.Cancel;
			this.Disposables.Add(this._closeButton.Click.Subscribe(delegate ()
			{
				// The close handler requires a model. It sends the ids of every shown result to
				// ReadAllianceMissionResultAsync, with CancelOnDestroy as the token. Close runs in
				// the continuation, so the dialog stays open while that task is pending.
				this.ViewModel.ReadAllianceMissionResultAsync(this.ViewModel.Ids, base.CancelOnDestroy).Then(delegate (Task _)
				{
					base.Close();
				}).FireAndForget();
			}));
		}

		private void SetMissions(AllianceMissionCompletionContentModel[] value)
		{
			// Each list view receives its array as its DataContext, and a null array is passed
			// through unchanged.
			this._missionListView.DataContext = value;
		}

		private void SetRewards(RewardPlan[] value)
		{
			this._rewardListView.DataContext = value;
		}

		public AllianceMissionCompletionDialogModel ViewModel
		{
			get
			{
				return (AllianceMissionCompletionDialogModel)base.DataContext;
			}
		}

		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(AllianceMissionCompletionDialogModel);
			}
		}
	}
}
