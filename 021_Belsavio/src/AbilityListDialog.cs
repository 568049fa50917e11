/*
 * Shows a dialog that lists abilities with a title, a description and an optional item note, all
 * read from an AbilityListDialogModel. StartInternal first runs OnStart. OnStart pushes the
 * model's values into the UI when the data context changes, when a named property change event
 * arrives, and once right away if a model is already set. StartInternal then sets up the close
 * button's sound, its localized label and its click handler.
 */
using System;
using WelneLio.UI.Controls;
using UnityEngine.UI;
using UnityEngine;
using Belsavio.ResourceModel;
using WelneLio;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio
{
	[DataContextType(typeof(AbilityListDialogModel))]
	public class AbilityListDialog : DialogBase, IDataContextType
	{
		[SerializeField]
		Text _titleText;

		[SerializeField]
		Text _descriptionText;

		[SerializeField]
		ListView _contentListView;

		[SerializeField]
		GameObject _itemDescriptionGroup;

		[SerializeField]
		Text _itemDescriptionText;

		[SerializeField]
		CommonButton _closeButton;

		Type IDataContextType.DataContextType => typeof(AbilityListDialogModel);

		public AbilityListDialogModel ViewModel => (AbilityListDialogModel)DataContext;

		void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					// A null context leaves the current texts and list as they are and does not
					// clear them.
					if (ViewModel == null) return;

					SetTitle(ViewModel?.Title);
					SetDescription(ViewModel?.Description);
					SetItemDescription(ViewModel?.ItemDescription);
					SetAbilityContentModels(ViewModel?.AbilityContentModels);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					// Property names are matched as literal strings. If a model property is
					// renamed and its case here is not, that field stops refreshing.
					switch (value.EventArgs.PropertyName)
					{
						case "Title":
							SetTitle(ViewModel?.Title);
							break;

						case "Description":
							SetDescription(ViewModel?.Description);
							break;

						case "ItemDescription":
							SetItemDescription(ViewModel?.ItemDescription);
							break;

						case "AbilityContentModels":
							SetAbilityContentModels(ViewModel?.AbilityContentModels);
							break;
					}
				});

			// Fills the view from a model that is already present at start, so the dialog is
			// populated even if no change event arrives later.
			if (ViewModel != null)
			{
				SetTitle(ViewModel?.Title);
				SetDescription(ViewModel?.Description);
				SetItemDescription(ViewModel?.ItemDescription);
				SetAbilityContentModels(ViewModel?.AbilityContentModels);
			}
		}

		protected override void StartInternal()
		{
			OnStart();

			//button
			_closeButton.Sound = SoundEffectNames.Cancel;
			_closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition.Close;
			// The click subscription is kept in Disposables together with the dialog's other
			// disposables.
			Disposables.Add(_closeButton.Click.Subscribe(_ =>
			{
				Close();
			}));
		}

		void SetTitle(string value)
		{
			_titleText.text = value;
		}

		void SetDescription(string value)
		{
			_descriptionText.text = value;
		}

		void SetAbilityContentModels(AbilityContentModel[] value)
		{
			// The list view gets the array itself as its data context and renders one entry per
			// AbilityContentModel.
			_contentListView.DataContext = value;
		}

		void SetItemDescription(string value)
		{
			// Only null hides the whole group. An empty string still shows the group, with blank
			// text.
			if(value != null)
			{
				_itemDescriptionGroup.SetActive(true);
				_itemDescriptionText.text = value;
			}
			else
			{
				_itemDescriptionGroup.SetActive(false);
			}
		}
	}
}
