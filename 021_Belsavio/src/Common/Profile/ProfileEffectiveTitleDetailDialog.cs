/*
 * Shows the details of one effective title (its name, icon and description) taken from a
 * ProfileEffectiveTitleDetailDialogModel, and closes when the close button is pressed.
 * StartInternal sets up the close button and then calls OnStart. OnStart refreshes all three
 * fields when the data context changes, refreshes one field when a matching property changes, and
 * fills the view at once if a model is already assigned.
 */
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using System;
using System.Reactive.Linq;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Common.Profile
{
	using Belsavio.ResourceModel;
	using UnityEngine;
	using UnityEngine.UI;

	[DataContextType(typeof(ProfileEffectiveTitleDetailDialogModel))]
	public class ProfileEffectiveTitleDetailDialog : DialogBase,
		IComposite,
		IDataContextType,
		IAssetConsumer
	{
#pragma warning disable 0649

		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Image _iconImage;

		[SerializeField]
		private Text _descriptionText;

		[SerializeField]
		private CommonButton _closeButton;

#pragma warning restore 0649


		// Datacontext pattern for ViewModel
		Type IDataContextType.DataContextType => typeof(ProfileEffectiveTitleDetailDialogModel);

		/// <summary>
		/// A cast of a null DataContext gives null, which is why every caller checks for null.
		/// </summary>
		public ProfileEffectiveTitleDetailDialogModel ViewModel =>
			(ProfileEffectiveTitleDetailDialogModel)DataContext;

		private void OnStart()
		{
			this.DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)
						return;
					SetTitle(ViewModel?.Title);
					SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
					SetDescription(ViewModel?.Description);
				});
			// Only the property named in the event is redrawn, and any other property name is
			// ignored.
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(ViewModel.Title):
						SetTitle(ViewModel?.Title);
						break;
					case nameof(ViewModel.ImageId):
						// When no model is assigned, icon id 0 is passed on.
						SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
						break;
					case nameof(ViewModel.Description):
						SetDescription(ViewModel?.Description);
						break;
				}
			});
			// Fills the view straight away when a model is already present as OnStart runs.
			if (ViewModel != null)
			{
				SetTitle(ViewModel?.Title);
				SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
				SetDescription(ViewModel?.Description);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			_closeButton.Sound = SoundEffectNames.Cancel;
			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;

			_closeButton.Click.Subscribe(_ => Close());
			OnStart();
		}

		private void SetTitle(string value)
		{
			_titleText.text = value;
		}

		private void SetDescription(string value)
		{
			_descriptionText.text = value;
		}

		private void SetImageId(int value)
		{
			// The icon is loaded asynchronously through the asset manager, with
			// CancelOnUnsubscribed passed to the call.
			_iconImage.SetEffectiveTitleIconAsync(this.GetAssetManager(), value, CancelOnUnsubscribed);
		}
	}
}
