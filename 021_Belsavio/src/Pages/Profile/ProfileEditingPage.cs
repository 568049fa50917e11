/*
 * Hosts the profile editing view as the first page of the profile group. The group model arrives
 * as the data context and is stored on each change. Initialization then builds a fresh editing
 * view model from it and hands that model to the view. The three Await methods forward to the view
 * so the profile navigator can wait on icon, title and return clicks.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using UnityEngine;
using Belsavio.Dialog;
using TaskStateMachine;
using WelneLio.UI.Controls;

using Belsavio.Models.Children;

namespace Belsavio.Pages.Profile
{
	/// <summary>
	/// ユーザー情報変更画面ページです。
	/// 複数のダイアログの鎖で構成された"プロフィール"機能の最初の一つになります。
	/// </summary>
	public class ProfileEditingPage : CustomPageBase
	{
		private ProfileGroupModel _data;

		[SerializeField]
		private ProfileEditingView _profileEditingView;

		protected override void OnDataContextChanged()
		{
			_data = (ProfileGroupModel)DataContext;
		}

		protected override CommonView View
		{
			get { return _profileEditingView; }
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			_profileEditingView.DataContext = _data.CreateProfileEditingViewModel();
			yield break;
		}
		
		public Task AwaitProfileIconClick(CancellationToken ct)
		{
			return _profileEditingView.AwaitProfileIconClick(ct);
		}

		public Task AwaitMemorialTitleClick(CancellationToken ct)
		{
			return _profileEditingView.AwaitMemorialTitleClick(ct);
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _profileEditingView.AwaitReturn(ct);
		}
	}
}
