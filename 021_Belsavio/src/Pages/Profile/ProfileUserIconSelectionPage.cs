/*
 * Hosts the user icon selection view as the second page of the profile group. Initialization waits
 * for the available icons from the group model, which keeps them after the first fetch. It then
 * builds the view model from the profile model, that list and the currently selected icon id.
 * AwaitRunToEnd and AwaitReturn forward to the view, so the navigator can go back on either one.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Belsavio.DataModels;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Profile
{
	/// <summary>
	/// プロフィール画像変更画面ページです。
	/// "プロフィール"機能のユーザー情報変更画面ページから呼び出されます。
	/// </summary>
	public class ProfileUserIconSelectionPage : CustomPageBase
	{
		private ProfileGroupModel _data;

		[SerializeField]
		private ProfileUserIconSelectionView _profileUserIconSelectionView;

		protected override void OnDataContextChanged()
		{
			_data = (ProfileGroupModel)DataContext;
		}

		protected override CommonView View
		{
			get { return _profileUserIconSelectionView; }
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			var t = _data.GetAvailableUserIconsAsync(NavigationToken);

			yield return t;

			var vm = new ProfileUserIconSelectionViewModel(
				_data.ProfileModel,
				t.Result,
				_data.SelectedUserIconId);

			_profileUserIconSelectionView.DataContext = vm;
		}

		public Task AwaitRunToEnd(CancellationToken ct)
		{
			return _profileUserIconSelectionView.AwaitRunToEnd(ct);
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _profileUserIconSelectionView.AwaitReturn(ct);
		}
	}
}
