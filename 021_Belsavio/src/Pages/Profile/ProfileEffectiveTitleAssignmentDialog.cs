/*
 * A dialog for choosing a kingdom title: it lists the model's Contents and returns an
 * EffectiveTitleMaster as its result. Clicking a list item closes the dialog with that item's
 * EffectiveTitleMaster, and the close button closes it with null. The list and both subscriptions
 * are bound through SetBindingThis, which runs on each data context change and once at start when
 * a model already exists.
 */
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using System;
using System.Reactive.Linq;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Profile
{
	using Belsavio.DataModels;
	using Belsavio.Pages.CrystalCastle;
	using UnityEngine;
	using UnityEngine.UI;

	[DataContextType(typeof(ProfileEffectiveTitleAssignmentDialogModel))]
	internal class ProfileEffectiveTitleAssignmentDialog : ResultDialogBase<EffectiveTitleMaster>,
		IDataContextType
	{
#pragma warning disable 0649

		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private ListView _contentListView;

		[SerializeField]
		private CommonButton _closeButton;

#pragma warning restore 0649


		// Datacontext pattern for ViewModel
		Type IDataContextType.DataContextType => typeof(ProfileEffectiveTitleAssignmentDialogModel);

		/// <summary>
		/// Null when DataContext is null.
		/// </summary>
		public ProfileEffectiveTitleAssignmentDialogModel ViewModel =>
			(ProfileEffectiveTitleAssignmentDialogModel)DataContext;

		private void OnStart()
		{
			this.DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)
						return;
					SetBindingThis(ViewModel);
				});
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				// Contents changes are matched but have no handling, so the list is rebound only
				// when the data context itself changes.
				switch (value.EventArgs.PropertyName)
				{
					case nameof(ViewModel.Contents):
						break;
				}
			});
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
			}
		}

		protected override void StartInternal()
		{
			// Binding happens before the title text and button labels are set.
			OnStart();

			_titleText.text = ScriptLocalization.TermDefinition_ProfileEffectiveTitleAssignmentDialog.ChooseKingdomTitle;
			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
			_closeButton.Sound = SoundEffectNames.Cancel;
		}

		private void SetBindingThis(ProfileEffectiveTitleAssignmentDialogModel value)
		{
			_contentListView.DataContext = value.Contents;

			// The subscriptions are added to DataContextDisposables, and each call to
			// SetBindingThis adds a new pair.
			DataContextDisposables.Add(new IDisposable[]
			{
				_closeButton.Click.Subscribe(() => Close(null)),
				_contentListView.ItemClicked.Subscribe<CrystalCastleEffectiveTitleContentModel>(m =>
				{
					// The dialog result is the clicked item's master record.
					Close(m.EffectiveTitleMaster);
				})
			});
		}
	}
}
