/*
 * Shows the gallery summary dialog: one list view per gallery category plus a completed expedition
 * ability count, all taken from GallerySummaryDialogModel. StartInternal binds the model through
 * data-context and property-change events, sets localized header and button texts, and wires the
 * close button. InitializeIterator yields the model's LoadAsync while the dialog initializes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Gallery
{
	[DataContextType(typeof(GallerySummaryDialogModel))]
	public class GallerySummaryDialog : DialogBase, IDataContextType
	{
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private List<Text> _contentListHeaders;
		[SerializeField]
		private List<ListView> _contentListViews;
		[SerializeField]
		private Text _expeditionCountLabelText;
		[SerializeField]
		private Text _expeditionCountValueText;
		[SerializeField]
		private CommonButton _closeButton;

		Type IDataContextType.DataContextType
		{
			get { return typeof(GallerySummaryDialogModel); }
		}

		public new GallerySummaryDialogModel ViewModel
		{
			get { return (GallerySummaryDialogModel)DataContext; }
		}

		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) { return; }

				SetContentModels(ViewModel?.ContentModels);
				SetCompletedExpeditionAbilityCount(ViewModel?.CompletedExpeditionAbilityCount ?? 0);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(GallerySummaryDialogModel.ContentModels):
					SetContentModels(ViewModel?.ContentModels);
					break;
					case nameof(GallerySummaryDialogModel.CompletedExpeditionAbilityCount):
					// With no model, the count falls back to 0 instead of failing.
					SetCompletedExpeditionAbilityCount(ViewModel?.CompletedExpeditionAbilityCount ?? 0);
					break;
				}
			});

			if (ViewModel != null)
			{
				SetContentModels(ViewModel?.ContentModels);
				SetCompletedExpeditionAbilityCount(ViewModel?.CompletedExpeditionAbilityCount ?? 0);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();

			// Headers 0 to 2 are field boss, equipment and enhancer; 3 is the completed expedition ability
			// count, so the serialized list needs at least four entries.
			_titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Gallery;
			_contentListHeaders[0].text = DataModels.GalleryMasterType.FieldBoss.Format();
			_contentListHeaders[1].text = DataModels.GalleryMasterType.Equipment.Format();
			_contentListHeaders[2].text = DataModels.GalleryMasterType.Enhancer.Format();
			_contentListHeaders[3].text = I2.Loc.ScriptLocalization.TermDefinition_GallerySummaryDialog.CompletedExpeditionAbilityCount;
			_expeditionCountLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.RegisteredCount;
			_closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
			_closeButton.Sound = SoundEffectNames.Cancel;

			// The click subscription is kept in Disposables, and each click closes the dialog.
			Disposables.Add(_closeButton.Click.Subscribe(_ => Close()));
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			// A model must be set before initialization runs, because LoadAsync is called on it
			// directly.
			yield return ViewModel.LoadAsync();
		}

		private void SetContentModels(GallerySummaryContentModel[][] value)
		{
			// A null array is ignored, leaving the lists unchanged.
			if (value == null) { return; }

			// The outer index selects the list view, so value must not have more entries than
			// _contentListViews. Each inner array becomes that list's rows; for example, value[1]
			// fills the second list view.
			for (var i = 0; i < value.Length; i++)
			{
				_contentListViews[i].DataContext = value[i];
			}
		}

		private void SetCompletedExpeditionAbilityCount(int value)
		{
			_expeditionCountValueText.text = value.ToSeparateString();
		}
	}
}
