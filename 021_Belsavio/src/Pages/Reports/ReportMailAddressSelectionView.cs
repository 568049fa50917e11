/*
 * Drives the report mail destination picker. It labels the fixed texts, then binds the current
 * view model and renders again whenever the data context or one of four notified properties
 * changes. Destinations can be added from a player name search, from an alliance member dialog or
 * as the whole alliance, and clicking a listed row removes it. Each action goes through the view
 * model, which rebuilds the list and raises the properties this view listens to. When the list is
 * full the add controls are disabled, and the caller waits on AwaitReturn for the OK button.
 */
using System;
using System.Collections.Generic;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System.Reactive.Linq;
using GeneratedCommon.Data;
using Belsavio.Dialog;
using TaskNavigation.Navigatables.Dialogs;
using System.Threading.Tasks;
using System.Threading;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using GeneratedCommon;
using System.Diagnostics;

namespace Belsavio.Pages.Reports
{
	[DataContextType(typeof(ReportMailAddressSelectionViewModel))]
	public class ReportMailAddressSelectionView : CommonView, IComposite, IDataContextType, IDialogUser, IProfileNavigatorUser
	{
		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _addressHeaderText;

		[SerializeField]
		private Text _addressCountText;

		[SerializeField]
		private ListView _addressListView;

		[SerializeField]
		private Text _addAllianceMemberHeaderText;

		[SerializeField]
		private GameObject _allianceGroup;

		[SerializeField]
		private CommonButton _addFromAllianceMemberButton;

		[SerializeField]
		private CommonButton _addAllAllianceMembersButton;

		[SerializeField]
		private Text _searchHeaderText;

		[SerializeField]
		private InputField _searchInputField;

		[SerializeField]
		private CommonButton _addFromSearchButton;

		[SerializeField]
		private CommonButton _okButton;

		Type IDataContextType.DataContextType
		{
			get { return typeof(ReportMailAddressSelectionViewModel); }
		}

		public ReportMailAddressSelectionViewModel ViewModel { get { return (ReportMailAddressSelectionViewModel)DataContext; } }

		private void OnStart()
		{
			// Each new data context gets fresh button bindings and a full render, because
			// SetBindingThis captures the view model it is given.
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)
					{
						return;
					}

					SetBindingThis(ViewModel);
					SetDestinationUsers(ViewModel == null ? null : ViewModel.DestinationUsers);
					SetSelectedCount(ViewModel == null ? 0 : ViewModel.SelectedCount);
					SetDestinationUsersIsFull(ViewModel == null ? false : ViewModel.DestinationUsersIsFull);
					SetPlayerIsLonely(ViewModel == null ? false : ViewModel.PlayerIsLonely);
				});

			// The case strings must match the PropertyChangedEventArgs names raised by
			// ReportMailAddressSelectionViewModel; any other name is ignored.
			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case "DestinationUsers":
							SetDestinationUsers(ViewModel == null ? null : ViewModel.DestinationUsers);
							break;

						case "SelectedCount":
							SetSelectedCount(ViewModel == null ? 0 : ViewModel.SelectedCount);
							break;

						case "DestinationUsersIsFull":
							SetDestinationUsersIsFull(ViewModel == null ? false : ViewModel.DestinationUsersIsFull);
							break;

						case "PlayerIsLonely":
							SetPlayerIsLonely(ViewModel == null ? false : ViewModel.PlayerIsLonely);
							break;
					}
				});

			// The subscriptions above only see later changes, so a view model already present at
			// start is bound and rendered here.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetDestinationUsers(ViewModel == null ? null : ViewModel.DestinationUsers);
				SetSelectedCount(ViewModel == null ? 0 : ViewModel.SelectedCount);
				SetDestinationUsersIsFull(ViewModel == null ? false : ViewModel.DestinationUsersIsFull);
				SetPlayerIsLonely(ViewModel == null ? false : ViewModel.PlayerIsLonely);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			_titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ReportMailAddressSelectionView.ListOfDestinations;
			_addressHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_ReportMailAddressSelectionView.Destinations;
			_addAllianceMemberHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_ReportMailAddressSelectionView.AddAllianceMemberToDestinations;
			_addFromAllianceMemberButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ReportMailAddressSelectionView.AddFromAllianceMember;
			_addAllAllianceMembersButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ReportMailAddressSelectionView.AddAllAllianceMembers;
			_searchHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_ReportMailAddressSelectionView.AddDestinations;
			_okButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Decision;

			// 通常起こり得ない状況なので表示桁数は押さえておく
			_searchInputField.characterLimit = 20;

			// This only logs the finished text; the search runs when the search button is pressed.
			_searchInputField.onEndEdit.AsObservable().Where(s => true)
				.Subscribe(s =>
				{
					UnityEngine.Debug.Log(s);
				});

			OnStart();
		}

		private void SetBindingThis(ReportMailAddressSelectionViewModel value)
		{
			DataContextDisposables.Add(_addFromSearchButton.Click.Subscribe(a =>
			{
				// An empty field shows a warning instead of opening the search dialog.
				if (string.IsNullOrEmpty(_searchInputField.text))
				{
					this.GetDialogGroup().ShowWarningMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_Common.NotEnteredPlayerName)
						.FireAndForget();
				}
				else
				{
					this.ShowUserSearchDialogAsync(_searchInputField.text)
						.OnSuccess(result =>
						{
							// A null search result adds nothing. A found user is added with the
							// default canDelete true, and Add ignores a user who is already in the
							// table.
							if (result != null)
							{
								value.Add(new ReportMailAddressSelectionContentModel(result));
							}
						})
						.FireAndForget();
				}
			}));

			DataContextDisposables.Add(_addFromAllianceMemberButton.Click.Subscribe(a =>
			{
				// The dialog model carries the full member list, the current selections and the
				// leader id. The result replaces all individual alliance selections through
				// AddMembers, which ignores a null result.
				this.ShowReportMailAddressSelectionAllianceMemberDialogAsync(value.CreateDialogModel())
					.OnSuccess(result =>
					{
						value.AddMembers(result);
					})
					.FireAndForget();
			}));

			DataContextDisposables.Add(_addAllAllianceMembersButton.Click.Subscribe(a => value.AddAllAllianceMembers()));

			// Clicking any row in the destination list removes that destination from the view
			// model's table.
			DataContextDisposables.Add(_addressListView.ItemClicked.Subscribe<ReportMailAddressSelectionContentModel>(vm => value.Remove(vm)));
		}

		private void UpdateButtonState(bool isActive)
		{
			// The OK button is left out, so a full list can still be confirmed.
			_searchInputField.interactable = isActive;
			_addFromSearchButton.Interactable = isActive;
			_addFromAllianceMemberButton.Interactable = isActive;
			_addAllAllianceMembersButton.Interactable = isActive;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			// The returned task is tied to the first OK click, with ct passed through for
			// cancellation.
			return _okButton.Click.ToFirstTask(ct);
		}

		private void SetDestinationUsers(IEnumerable<ReportMailAddressSelectionContentModel> value)
		{
			// ToArray snapshots the view model's deferred sorted query, so the list view holds a
			// fixed array until the next DestinationUsers notification. A null value becomes an
			// empty list.
			var items = value != null ? value.ToArray() : new ReportMailAddressSelectionContentModel[0];
			_addressListView.DataContext = items;
		}

		private void SetSelectedCount(int value)
		{
			// The format receives the current count and
			// ViewConstants.ReportMailAddressMaxSelectionCount as its two arguments.
			_addressCountText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_ReportMailAddressSelectionView.CountFormat, value, ViewConstants.ReportMailAddressMaxSelectionCount);
		}

		private void SetDestinationUsersIsFull(bool value)
		{
			UpdateButtonState(!value);
		}

		private void SetPlayerIsLonely(bool value)
		{
			// Players without an alliance, or in a lonely alliance, get no alliance add controls.
			_allianceGroup.SetActive(!value);
		}
	}
}
