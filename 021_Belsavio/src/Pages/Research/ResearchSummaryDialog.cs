/*
 * Shows a dialog that sums up research: a localized title, message and labels, a list bound to
 * per-tree summary models, and the total completed count. OnStart binds the
 * ResearchSummaryDialogModel on data context changes and on source property changes named
 * ContentModels or CompletedCount. It also binds once at start if a model is already present. The
 * close button's subscription is kept in Disposables and closes the dialog.
 */
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Research
{
	[DataContextType(typeof(ResearchSummaryDialogModel))]
	public class ResearchSummaryDialog : DialogBase, IDataContextType
	{
		[SerializeField] Text _titleText;
		[SerializeField] Text _messageText;
		[SerializeField] Text _completedLabelText;
		[SerializeField] Text _completedCountText;
		[SerializeField] ListView _listView;
		[SerializeField] CommonButton _closeButton;

		Type IDataContextType.DataContextType { get { return typeof(ResearchSummaryDialogModel); } }

		public ResearchSummaryDialogModel ViewModel { get { return (ResearchSummaryDialogModel)DataContext; } }

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (this.ViewModel == null) return;

				this.SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
				this.SetCompletedCount(ViewModel == null ? 0 : ViewModel.CompletedCount);
			});
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				// These names must match the strings ResearchSummaryDialogModel raises through its
				// cached event args; any other name is ignored.
				switch (value.EventArgs.PropertyName)
				{
					case "ContentModels":
						this.SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
						break;
					case "CompletedCount":
						this.SetCompletedCount(ViewModel == null ? 0 : ViewModel.CompletedCount);
						break;
				}
			});
			if (this.ViewModel != null)
			{
				this.SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
				this.SetCompletedCount(ViewModel == null ? 0 : ViewModel.CompletedCount);
			}
		}

		protected override void StartInternal()
		{
			OnStart();

			_titleText.text = ScriptLocalization.TermDefinition_Common.Research;
			_messageText.text = ScriptLocalization.TermDefinition_ResearchSummaryDialog.HarnessingPowerOfMotherCrystalByResearchWillGenerateVariousAdministrativeOrBattleBonusResearchAndBuildingCanPerformSimultaneously;
			_completedLabelText.text = ScriptLocalization.TermDefinition_ResearchSummaryDialog.CompletedResearchCount;
			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
			_closeButton.Sound = SoundEffectNames.Cancel;

			Disposables.Add(_closeButton.Click.Subscribe(_ => Close()));
		}

		void SetContentModels(ResearchSummaryAbilityTreeContentModel[] value)
		{
			// The whole array becomes the list's data context, so each Invalidate in the model,
			// which builds a new array, hands the list a new array.
			_listView.DataContext = value;
		}

		void SetCompletedCount(Int32 value)
		{
			// The count is formatted with ToSeparateString, the same way ResearchView formats its
			// completed count.
			_completedCountText.text = value.ToSeparateString();
		}
	}
}
