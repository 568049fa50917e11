/*
 * Shows one destination row of a report mail address list: the user's name and, when the user
 * belongs to an alliance, a tag button that leads to that alliance's profile. SetData checks the
 * incoming model's type, hands it to the base view, then binds both buttons and fills the texts
 * from that same model object. The user button opens a profile dialog for real users only; the
 * whole-alliance pseudo-user gets a name label but no profile.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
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
	public class ReportMailAddressContent : CommonView, IComposite, IDataContextType, IProfileNavigatorUser
	{
		[SerializeField]
		private CommonButton allianceButton;

		[SerializeField]
		private Text allianceTagText;

		[SerializeField]
		private CommonButton userButton;

		[SerializeField]
		private Text userNameText;

		Type IDataContextType.DataContextType
		{
			get { return typeof(ReportMailAddressSelectionContentModel); }
		}

		private void OnDataInitialized(ReportMailAddressSelectionContentModel data)
		{
			// The handlers capture data instead of reading ViewModel. They are held in
			// DataContextDisposables, so they are tied to this data context.
			DataContextDisposables.Add(allianceButton.Click.Subscribe(_ =>
			{
				if (data.User.HasAlliance)
				{
					this.NavigateAllianceProfileAsync(AllianceGroupSetting.ToAllianceProfile(data.User)).FireAndForget();
				}
			}));

			DataContextDisposables.Add(userButton.Click.Subscribe(_ =>
			{
				// IsAnyUser marks the pseudo-user that stands for every alliance member, which has
				// no profile to open.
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
		}

		public ReportMailAddressSelectionContentModel ViewModel { get { return (ReportMailAddressSelectionContentModel)DataContext; } }

		protected override void SetData(object source)
		{
			// Unity's overloaded equality makes this == null true once the component is destroyed,
			// so a late call on a destroyed row does nothing. A null source is ignored in the same
			// way.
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
