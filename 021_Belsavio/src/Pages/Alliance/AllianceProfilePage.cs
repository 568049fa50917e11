/*
 * Profile page for an alliance: clicks on the profile view open the member dialog, send a join
 * request or show achievements, and each is started without being awaited. The click subscriptions
 * are made before the page model loads, and the view is bound after. A join request first checks
 * that the player and the alliance leader share a home world, then sends the request and shows the
 * outcome. A join that succeeds completes the task that AwaitJoinAlliance returns.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.Common;
using Belsavio.Common.Achievement;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Belsavio.Pages.Alliance
{
	public class AllianceProfilePage : PageViewBase<MainScene>, IComposite, IDialogUser
	{
		[SerializeField]
		private AllianceProfileView _allianceProfileView;

		/// <summary>
		/// Set only to true, and only after a join request returns a detail. AwaitJoinAlliance
		/// hands out this same task, so every caller shares one completion.
		/// </summary>
		private TaskCompletionSource<bool> _joinAllianceTcs = new TaskCompletionSource<bool>();

		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="ct">キャンセル制御</param>
		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			// The click handlers read _allianceProfileView.ViewModel when a click arrives, not at
			// subscription time, so they use the model that is bound at the end of this method.
			_allianceProfileView
				.MembersButtonClick
				.Subscribe(_ => ShowMemberDialogAsync().FireAndForget());

			_allianceProfileView
				.JoinButtonClick
				.Subscribe(_ => RequestJoinAllianceAsync(_allianceProfileView.ViewModel.Outline).FireAndForget());

			_allianceProfileView
				.AchievementButtonClick
				.Subscribe(_ => ShowAchievementDialogAsync().FireAndForget());

			var pageModel = (DataContext as AllianceProfilePageModel)!;

			yield return pageModel.LoadAsync();

			_allianceProfileView.DataContext = DataContext;
		}

		/// <summary>
		/// 所属メンバーダイアログ
		/// </summary>
		private Task ShowMemberDialogAsync()
		{
			var pageModel = (DataContext as AllianceProfilePageModel)!;
			var mode = AllianceMemberContentModel.MenuDisplayMode.Hidden;
			// Members are loaded for the alliance shown in the view, and the member menu is hidden
			// in this dialog.
			var detail = _allianceProfileView.ViewModel.Detail;
			return pageModel.GroupModel.LoadMembers(detail.Id)
				.OnSuccessWithTask(() => TaskHelper.StartCoroutine(this.GetDialogGroup().ShowMemberDialogIterator(pageModel.GroupModel.CreateAllianceMemberDialogModel(detail, mode), null, NavigationToken)));
		}

		/// <summary>
		/// 参加申請
		/// </summary>
		private Task RequestJoinAllianceAsync(AllianceOutline outline)
		{
			// When the iterator reports true (a request was sent), SetCanJoinAlliance(false) turns
			// joining off. A home-world mismatch reports false, which leaves joining on.
			return TaskHelper.StartCoroutine<bool>(c => RequestJoinAllianceIterator(c, outline))
				.OnSuccess(requested => _allianceProfileView.ViewModel.SetCanJoinAlliance(!requested));
		}

		/// <summary>
		/// 達成記録表示
		/// </summary>
		private Task ShowAchievementDialogAsync()
		{
			var pageModel = (DataContext as AllianceProfilePageModel)!;
			var profilePageModel = _allianceProfileView.ViewModel;

			return TaskHelper.StartCoroutine(this.GetDialogGroup()
				.ShowAllianceAchievementDialogIterator(profilePageModel.Detail, pageModel.GroupModel, NavigationToken));
		}

		/// <summary>
		/// An iterator cannot return a value, so the outcome goes out through setResult: false when
		/// the world check blocks the request, and true once a request was sent, whether or not it
		/// led to a join.
		/// </summary>
		public IEnumerator RequestJoinAllianceIterator(System.Action<bool> setResult, AllianceOutline outline)
		{
			var pageModel = (DataContext as AllianceProfilePageModel)!;

			//自分と結成者のワールドが違う場合は参加できない
			if (pageModel.GroupModel.Player.Item.HomeWorldId != pageModel.Leader.HomeWorldId)
			{
				// The warning dialog is not awaited, so the iterator ends at once while the dialog
				// stays open.
				this.GetDialogGroup()
					.ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition_AllianceProfilePage.CannotJoinAllianceInOtherWorld, options: DialogCreationOptions.MainModalWithCanNotClose)
					.FireAndForget();
				setResult(false);
				yield break;
			}
			
			//申請を送る
			Task<AllianceDetail> t = pageModel.GroupModel.RequestJoinAllianceAsync(outline.Id);
			// A null AllianceDetail means no join took place; the message dialog below is told
			// which case happened.
			yield return t;

			//結果
			bool isJoined = t.Result != null;

			//ダイアログの表示
			yield return this.GetDialogGroup()
				.ShowJoinRequestedMessageDialog(outline, isJoined);
				
			// TrySetResult makes repeat successes harmless, because only the first one completes
			// the shared task.
			if (isJoined) _joinAllianceTcs.TrySetResult(true);

			setResult(true);//プロフィールの表示状態を更新する
		}

		public void ShowFooterMenu()
		{
			_allianceProfileView.ShowFooterMenu();
		}

		public Task AwaitEdit(CancellationToken ct)
		{
			return _allianceProfileView.AwaitEdit(ct);
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _allianceProfileView.AwaitReturn(ct);
		}

		public Task AwaitJoinAlliance(CancellationToken ct)
		{
			// Every caller receives the same task, which a successful join request completes.
			ct.Register(_joinAllianceTcs);
			return _joinAllianceTcs.Task;
		}

		public Task<AllianceDetail> AwaitMemorialTitle(CancellationToken ct)
		{
			return _allianceProfileView.AwaitMemorialTitle(ct);
		}
	}
}
