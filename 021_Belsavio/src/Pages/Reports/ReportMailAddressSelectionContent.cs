/*
 * Shows one selectable destination in the report mail address list, like the plain address row but
 * with a delete button whose visibility comes from the model's CanDelete. The delete subscription
 * is made once at initialization and pushes this row onto the base class's _Click stream. The
 * alliance and user button handlers are bound again for each model through DataContextDisposables.
 * SetData rejects models of the wrong type, passes the rest to the base view, then fills the tag,
 * the name and the delete button from the model.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Threading;
using GeneratedCommon.Data;
using WelneLio.UI.Controls;
using WelneLio;
using WelneLio.UI.Controls.BindingTarget;
using System.Reactive.Linq;
using UniRx;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables.Dialogs;
using GeneratedCommon;
using Belsavio.Dialog;
using Belsavio.Pages.Alliance;
using Belsavio.Common.Profile;

namespace Belsavio.Pages.Reports
{
	[DataContextType(typeof(ReportMailAddressSelectionContentModel))]
	public class ReportMailAddressSelectionContent : CommonView, IComposite, IDataContextType, IProfileNavigatorUser
	{
		[SerializeField]
		private CommonButton allianceButton;

		[SerializeField]
		private Text allianceTagText;

		[SerializeField]
		private CommonButton userButton;

		[SerializeField]
		private Text userNameText;

		[SerializeField]
		private CommonButton deleteButton;

		Type IDataContextType.DataContextType
		{
			get { return typeof(ReportMailAddressSelectionContentModel); }
		}

		protected override void OnInitialized(CancellationToken ct)
		{
			// The handler reads no model data, so one subscription serves every data context. It
			// emits this row itself as the click payload.
			Disposables.Add(deleteButton.Click.Subscribe(_ => _Click.OnNext(this)));
		}

		private void OnDataInitialized(ReportMailAddressSelectionContentModel data)
		{
			DataContextDisposables.Add(allianceButton.Click.Subscribe(_ =>
			{
				if (data.User.HasAlliance)
				{
					this.NavigateAllianceProfileAsync(AllianceGroupSetting.ToAllianceProfile(data.User)).FireAndForget();
				}
			}));

			DataContextDisposables.Add(userButton.Click.Subscribe(_ =>
			{
				if (!data.User.IsAnyUser)
				{
					this.ShowProfileNavigatableDialogAsync(data.User, ProfileDialogModel.MenuMode.VisibleAllianceButton)
						.FireAndForget();
				}
			}));

			if (data.User.HasAlliance)
			{
				allianceButton.gameObject.SetActive(true);
				allianceTagText.text = data.User.AllianceSummary.GetDisplayAllianceTag();
			}
			else
			{
				allianceButton.gameObject.SetActive(false);
			}
			userNameText.text = data.UserNameText;
			// Models default to CanDelete true, so only rows created with canDelete false lose the
			// delete button.
			deleteButton.gameObject.SetActive(data.CanDelete);
		}

		public ReportMailAddressSelectionContentModel ViewModel { get { return (ReportMailAddressSelectionContentModel)DataContext; } }

		protected override void SetData(object source)
		{
			// A destroyed component compares equal to null under Unity's equality, so stale calls
			// and null sources are ignored instead of touching destroyed UI.
			if (source == null || this == null)
			{
				return;
			}
			var data = source as ReportMailAddressSelectionContentModel;
			if (data == null)
			{
				throw new InvalidCastException(source.GetType() + " can't cast " + "Belsavio.Pages.Reports.ReportMailAddressSelectionContentModel");
			}
			base.SetData(source);
			SetData(data);
		}
		private void SetData(ReportMailAddressSelectionContentModel data)
		{
			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var vm = DataContext as ReportMailAddressSelectionContentModel;
			if (vm == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var vm = DataContext as ReportMailAddressSelectionContentModel;
			if (vm == null)
			{
				return;
			}
		}
	}
}
