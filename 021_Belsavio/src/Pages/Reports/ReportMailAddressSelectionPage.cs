/*
 * Lets the user pick mail recipients from among the player's alliance members. Initialization
 * fetches the members only when the player belongs to an alliance. It then builds the view model
 * from the draft's current recipients, the player and those members. On dispose, the recipients
 * chosen in the view are passed to the draft's InvalidateSendUsers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio.UI.Controls;
using TaskStateMachine;
using UnityEngine;

namespace Belsavio.Pages.Reports
{
	public class ReportMailAddressSelectionPage : CustomPageBase, IDisposable, IReportPage
	{
		private ReportGroupModel _data;

		[SerializeField]
		ReportMailAddressSelectionView _reportMailAddressSelectionView;

		void IDisposable.Dispose()
		{
			var vm = _reportMailAddressSelectionView.ViewModel;
			// Nothing is handed back if the page never got data, the view has no view model, or no
			// recipients were set.
			if (_data == null || vm == null || vm.DestinationUsers == null)
			{
				return;
			}

			var users = vm.DestinationUsers.Select(x => x.User);
			if (_data.CreationInfo != null)
			{
				_data.CreationInfo.InvalidateSendUsers(users);
			}
		}

		protected override void OnDataContextChanged()
		{
			_data = (ReportGroupModel)DataContext;
		}

		protected override CommonView View
		{
			get { return _reportMailAddressSelectionView; }
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			IEnumerable<UserForAlliance> members = null;
			if (_data.Player.Alliance != null)
			{
				var tmembers = _data.GetAllianceMembers(_data.Player.Alliance.Id);
				yield return tmembers;
				members = tmembers.Result;
			}

			var users = _data.CreationInfo == null ? null : _data.CreationInfo.SendUsers;
			_reportMailAddressSelectionView.DataContext = new ReportMailAddressSelectionViewModel(_data, users, _data.Player, members);
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _reportMailAddressSelectionView.AwaitReturn(ct);
		}

		public Task NavigateToDetailAsync(ReportReferenceKey key, Report report, CancellationToken ct)
		{
			return _data.SetSharedReportAsync(key, report, ct)
				.OnSuccess(() =>
				{
					NavigateTo(new TransitionKey((int)State.ReportDetail));
				});
		}
	}
}
