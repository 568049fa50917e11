/*
 * Main alliance page: it sends menu picks from the alliance view either to dialogs it opens itself
 * (members, help requests, applicants) or to Await* tasks that navigation code waits on.
 * Initialization creates the dialog group that every dialog here uses, subscribes to the menu
 * stream, loads the model and binds the view last. When the player has no alliance, all of that
 * setup is skipped. Leaving is signalled two ways: a completion source set at start for players
 * without an alliance, and an iterator that watches the group model's Left stream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common.Achievement;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	public class AlliancePage : PageViewBase<MainScene>, IComposite, IAssetConsumer, IAudioConsumer, IDialogUser
	{
		[SerializeField]
		private AllianceView _allianceView;

		/// <summary>
		/// Completed during initialization only when the player belongs to no alliance, so
		/// AwaitLeaveAlliance returns at once in that case; nothing else in this class completes
		/// it.
		/// </summary>
		private TaskCompletionSource<Null> _awaitLeaveAllianceTcs = new TaskCompletionSource<Null>();

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			AlliancePageModel pageModel = (DataContext as AlliancePageModel)!;

			// With no alliance, the dialog group is never created, the menu is not subscribed and
			// the view is not bound; only the leave signal fires.
			if (!pageModel.GroupModel.Player.Item.HasAlliance)
			{
				_awaitLeaveAllianceTcs.TrySetResult(null!);
				yield break;
			}

			// Must exist before any menu handler runs, because every dialog in this class is
			// opened through GetDialogGroup.
			this.CreateDialogGroup();
			DataContextDisposables.Add(_allianceView.MenuSelected.Subscribe(resultType => ReceiveAllianceViewResult(resultType)));

			yield return pageModel.LoadAsync();

			_allianceView.DataContext = DataContext;
		}

		/// <summary>
		/// Starts the member, help-request and applicant dialogs without awaiting them.
		/// AllianceGift, FieldBossHelpRequest, Reinforcements, ProvisioningResources and Attack do
		/// nothing here, and unlisted values such as AllianceBoard also do nothing. Those results
		/// are picked up instead by the Await* filters below.
		/// </summary>
		private void ReceiveAllianceViewResult(AllianceView.AllianceMenuResult type)
		{
			var pageModel = (DataContext as AlliancePageModel)!;

			switch (type)
			{
				case AllianceView.AllianceMenuResult.Members:
					ShowAllianceMemberDialogAsync().FireAndForget();
					break;
				case AllianceView.AllianceMenuResult.AllianceHelpRequest:
					AllianceJobSupportDialog.ShowAsync(pageModel.GroupModel.AllianceModel, this, NavigationToken).FireAndForget();
					break;
				case AllianceView.AllianceMenuResult.Applicants:
					TaskHelper.StartCoroutine(ShowApplicantDialogIterator(NavigationToken)).FireAndForget();
					break;
				case AllianceView.AllianceMenuResult.AllianceGift:
					break;
				case AllianceView.AllianceMenuResult.FieldBossHelpRequest:
					break;
				case AllianceView.AllianceMenuResult.Reinforcements:
				case AllianceView.AllianceMenuResult.ProvisioningResources:
				case AllianceView.AllianceMenuResult.Attack:
					break;
			}
		}

		/// <summary>
		/// Loads the members of the player's own alliance, and only after that load succeeds shows
		/// the member dialog with its menu visible. The User the dialog yields is not used by the
		/// caller.
		/// </summary>
		private Task ShowAllianceMemberDialogAsync()
		{
			var pageModel = (DataContext as AlliancePageModel)!;
			var detail = pageModel.GroupModel.MyAllianceDetail.Item;
			var mode = AllianceMemberContentModel.MenuDisplayMode.Visible;
			return pageModel.GroupModel.LoadMembers(detail.Id)
				.OnSuccessWithTask(() => TaskHelper.StartCoroutine<User>(c => this.GetDialogGroup().ShowMemberDialogIterator(pageModel.GroupModel.CreateAllianceMemberDialogModel(detail, mode), c, NavigationToken)));
		}

		/// <summary>
		/// Fetches pending applicants, works out the free member slots, and shows the applicant
		/// dialog with that count. The member list is reloaded only if the dialog reported a
		/// confirmation.
		/// </summary>
		private IEnumerator ShowApplicantDialogIterator(CancellationToken ct)
		{
			var pageModel = (DataContext as AlliancePageModel)!;
			Task<IEnumerable<Belsavio.DataModels.UserForAlliance>> useApplicantsTask =
				pageModel
					.GroupModel
					.GetApplicantsAsync();
			
			yield return useApplicantsTask;
			
			ct.ThrowIfCancellationRequested();

			// A null applicant result counts as zero applicants.
			int useCount = useApplicantsTask.Result?.ToArray().Length ?? 0;
			
			IEnumerable<Belsavio.DataModels.UserForAlliance> members =
				(pageModel.GroupModel.MemberRepository.Items?.ToArray() ??
					Array.Empty<Belsavio.DataModels.UserForAlliance>());
			
			// Example: MaxMember 30 with 25 members and 3 applicants gives 30 - 25 - 3 = 2;
			// nothing here clamps the value, so it goes negative once members plus applicants
			// exceed the cap.
			int restCount = pageModel.Outline.MaxMember - members.Count() - useCount;
			
			// Set only by the dialog's confirmation callback; while it stays false, the member
			// reload below is skipped.
			bool isConfirmationDialog = false;

			yield return
				AllianceGroupModelExtensions
					.ShowApplicantDialogIterator(
						this.GetDialogGroup(),
						pageModel.GroupModel.CreateAllianceApplicantDialogModel(restCount),
						() => isConfirmationDialog = true,
						NavigationToken);
			
			if (!isConfirmationDialog) yield break;

			// The reload runs detached from this iterator, so its outcome is not observed here.
			TaskHelper
				.StartCoroutine(
					pageModel
						.GroupModel
						.LoadAllianceMembersIterator(
							pageModel.CurrentAllianceId,
							false,
							_ => { }),
					null)
				.FireAndForget();
		}

		/// <summary>
		/// Each of these menu awaiters completes on the first MenuSelected value equal to its own
		/// result and ignores all other values.
		/// </summary>
		public Task AwaitGift(CancellationToken ct)
		{
			return _allianceView.MenuSelected.Where(x => x == AllianceView.AllianceMenuResult.AllianceGift).ToFirstTask(ct);
		}

		public Task AwaitFieldBossHelpRequest(CancellationToken ct)
		{
			return _allianceView.MenuSelected.Where(x => x == AllianceView.AllianceMenuResult.FieldBossHelpRequest).ToFirstTask(ct);
		}

		public Task AwaitAllianceBoard(CancellationToken ct)
		{
			return _allianceView.MenuSelected.Where(x => x == AllianceView.AllianceMenuResult.AllianceBoard).ToFirstTask(ct);
		}

		public Task AwaitSentRallyAttack(CancellationToken ct)
		{
			return _allianceView.MenuSelected.Where(x => x == AllianceView.AllianceMenuResult.Attack).ToFirstTask(ct);
		}

		public Task AwaitReceivedRallyAttack(CancellationToken ct)
		{
			return _allianceView.MenuSelected.Where(x => x == AllianceView.AllianceMenuResult.Reinforcements).ToFirstTask(ct);
		}

		/// <summary>
		/// Completes when either the no-alliance signal fires or the leave iterator ends. Because
		/// WhenAny returns the winning task, a fault or cancellation inside the iterator is not
		/// rethrown by awaiting this result.
		/// </summary>
		public Task AwaitLeaveAlliance(CancellationToken ct)
		{
			return Task.WhenAny(_awaitLeaveAllianceTcs.Task, TaskHelper.StartCoroutine(AwaitLeaveIterator(ct)));
		}

		/// <summary>
		/// Waits for the first value from the group model's Left stream. If that value is false, it
		/// goes on to show the left-alliance confirmation and then ends.
		/// </summary>
		private IEnumerator AwaitLeaveIterator(CancellationToken ct)
		{
			var pageModel = (DataContext as AlliancePageModel)!;
			var leftTask = pageModel.GroupModel.Left.ToFirstTask(ct);

			yield return leftTask;

			// Checked before Result is read, so a cancelled wait stops the iterator instead of
			// going on.
			ct.ThrowIfCancellationRequested();

			if (leftTask.Result)
			{
				// HACK: もしここに来ちゃったら画面が無くなるまで無駄に使わなくてバグらないように時間止めちゃうみたいな・・・
				yield return ct.ToTask();
			}
			
			yield return this.GetDialogGroup()
				.ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition_AlliancePage.LeftAlliance, ct, options: DialogCreationOptions.MainModal);
		}

		/// <summary>
		/// Passes the view's management-menu choice through unchanged.
		/// </summary>
		public Task<AllianceManagementMenuResult> AwaitManagementMenu(CancellationToken ct)
		{
			return _allianceView.AwaitManagementMenuSelected(ct);
		}

		public Task AwaitRankingAllianceMember(CancellationToken ct)
		{
			return _allianceView.MenuSelected.Where(x => x == AllianceView.AllianceMenuResult.RankingAllianceMember).ToFirstTask(ct);
		}
	}
}
