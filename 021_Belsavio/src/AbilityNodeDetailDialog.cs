/*
 * Shows the details of one ability tree node: a formatted title, the node's own content view, its
 * description, and a list with one row per grade, all bound to an AbilityNodeDetailDialogModel.
 * OnStart refreshes the node and grade views when the data context changes, when either of the two
 * named property events arrives, and once at start. StartInternal then sets the localized column
 * labels and the close button. The dialog result is set to None, and no shown path sets any other
 * value.
 */
using System;
using System.Collections.Generic;
using TaskNavigation.Navigatables.Dialogs;
using TaskNavigation.Navigatables;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.ResourceModel;
using UniRx;
using WelneLio;

namespace Belsavio
{
	[DataContextType(typeof(AbilityNodeDetailDialogModel))]
	public class AbilityNodeDetailDialog : ResultDialogBase<AbilityUpgradeDialogResult>, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		Text _titleText;

		[SerializeField]
		ContentControl _nodeContent;

		[SerializeField]
		Text _descriptionText;

		[SerializeField]
		List<Text> _labelTexts;

		[SerializeField]
		ListView _contentListView;

		[SerializeField]
		CommonButton _closeButton;

		Type IDataContextType.DataContextType => typeof(AbilityNodeDetailDialogModel);

		public AbilityNodeDetailDialogModel ViewModel => (AbilityNodeDetailDialogModel)DataContext;

		void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					// A null context keeps the previous node and grade views.
					if (ViewModel == null) return;

					SetNodeContentModel(ViewModel?.NodeContentModel);
					SetGradeContentModels(ViewModel?.GradeContentModels);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						// These cases must match the model's property names exactly. Only
						// NodeContentModel raises a change through SetProperty, and
						// GradeContentModels has a plain private setter.
						case "NodeContentModel":
							SetNodeContentModel(ViewModel?.NodeContentModel);
							break;

						case "GradeContentModels":
							SetGradeContentModels(ViewModel?.GradeContentModels);
							break;
					}
				});

			if (ViewModel != null)
			{
				SetNodeContentModel(ViewModel?.NodeContentModel);
				SetGradeContentModels(ViewModel?.GradeContentModels);
			}
		}

		protected override void StartInternal()
		{
			OnStart();

			//label
			_labelTexts[0].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Level;
			// _labelTexts needs at least two entries, ordered as level and then effect amount, or
			// this indexing throws.
			_labelTexts[1].text = I2.Loc.ScriptLocalization.TermDefinition_AbilityNodeDetailDialog.EffectAmmount;

			//button
			_closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
			_closeButton.Sound = SoundEffectNames.Cancel;

			// Set before the close handler is wired, so closing with the button reports None.
			Result = AbilityUpgradeDialogResult.None;

			Disposables.Add(_closeButton.Click.Subscribe(_ =>
			{
				this.Close();
			}));
		}

		void SetNodeContentModel(AbilityTreeNodeContentModel value)
		{
			// Needs a non-null node model, because the title, the content control and the
			// description are all read from it.
			_titleText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_AbilityNodeDetailDialog.ResearchOfFormat, value.Name);
			_nodeContent.DataContext = value;
			_descriptionText.text = value.Description;
		}

		void SetGradeContentModels(AbilityNodeDetailGradeContentModel[] value)
		{
			// Each grade row model becomes one list entry.
			_contentListView.DataContext = value;
		}
	}
}
