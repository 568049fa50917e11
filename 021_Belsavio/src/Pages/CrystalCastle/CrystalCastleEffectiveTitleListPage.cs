/*
 * Lists the effective titles held in the view model and shows a "no effective title" message when
 * that list is null or empty. Clicking an entry opens a detail dialog. Confirming the dialog runs
 * the dialog model's decide step and then completes the task from AwaitAssignButtonClick with that
 * title master's id. StartInternal runs OnStart, which keeps the list and the click binding in
 * step with the current data context. InitializeIterator waits for the model's LoadAsync.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.DataModels;
using Belsavio.Dialog;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.CrystalCastle
{
	[DataContextType(typeof(CrystalCastleEffectiveTitleListPageModel))]
	public class CrystalCastleEffectiveTitleListPage
		: PageViewBase<MainScene>, IComposite, IDataContextType, IDialogUser
	{
		#region Unity Objects

		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _contentListText;

		[SerializeField]
		private ListView _contentListView;

		[SerializeField]
		private CommonButton _returnButton;

		#endregion

		#region Control

		Type IDataContextType.DataContextType => typeof(CrystalCastleEffectiveTitleListPageModel);

		public CrystalCastleEffectiveTitleListPageModel ViewModel
		{
			get { return (CrystalCastleEffectiveTitleListPageModel)DataContext; }
		}

		/// <summary>
		/// Subscribes to data-context swaps and to property changes, then applies the current model
		/// at once, because a model set before these subscriptions existed would raise no event.
		/// </summary>
		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null) return;

					SetBindingThis(ViewModel);

					SetContents(ViewModel?.Contents);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case nameof(CrystalCastleEffectiveTitleListPageModel.Contents):
							SetContents(ViewModel?.Contents);
							break;
					}
				});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);

				SetContents(ViewModel?.Contents);
			}
		}

		#endregion

		#region Page Override

		/// <summary>
		/// Shared by the dialog coroutine and AwaitAssignButtonClick, and created once per page, so
		/// the task every caller gets resolves with the id of the first title confirmed.
		/// </summary>
		private TaskCompletionSource<int> _awaitAssignButtonClickTcs = new TaskCompletionSource<int>();

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			yield return ViewModel.LoadAsync();
		}

		protected override void StartInternal()
		{
			OnStart();

			_titleText.text = ScriptLocalization.TermDefinition.EffectiveTitle;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}

		/// <summary>
		/// The click subscription goes into DataContextDisposables, so it lasts only as long as the
		/// current data context, and the captured value is the model current when it was bound.
		/// </summary>
		private void SetBindingThis(CrystalCastleEffectiveTitleListPageModel value)
		{
			DataContextDisposables.Add(_contentListView
				.ItemClicked
				.Subscribe(arg =>
				{
					// The cast depends on the list view's items being the content models that
					// SetContents assigns.
					CrystalCastleEffectiveTitleContentModel content = (CrystalCastleEffectiveTitleContentModel)arg.EventArgs.Item;

					// Runs the dialog as a detached coroutine so the click handler returns at
					// once.
					WelneLio.TaskHelper.StartCoroutine(ShowEffectiveTitleDetailDialogIterator(value, content.EffectiveTitleMaster, content.TitleHolder), null).FireAndForget();
				})
			);
		}

		private void SetContents(CrystalCastleEffectiveTitleContentModel[] value)
		{
			// For example, a null or zero-length array shows the NoEffectiveTitle text, while an
			// array with one entry clears the message.
			_contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition.NoEffectiveTitle;

			_contentListView.DataContext = value;
		}

		private IEnumerator ShowEffectiveTitleDetailDialogIterator(CrystalCastleEffectiveTitleListPageModel pageModel, EffectiveTitleMaster master, UserOutlineForWorldSearch titleHolder)
		{
			EffectiveTitleDetailDialogModel model = new EffectiveTitleDetailDialogModel(false, pageModel, master, titleHolder);

			Task<bool> dialogTask = this.ShowEffectiveTitleDetailDialogAsync(model);
			yield return dialogTask.AsCoroutine();

			bool decide = dialogTask.Result;

			// Only a confirmed dialog decides and completes the shared task, so closing the dialog
			// any other way leaves AwaitAssignButtonClick pending.
			if (decide)
			{
				// 授与
				yield return model.DecideAsync();
				// 戻る
				_awaitAssignButtonClickTcs.SetResult(model.EffectiveTitleMaster.Id);
			}
		}

		/// <summary>
		/// Every call returns the same task, and ct is also registered against the shared
		/// completion source.
		/// </summary>
		public Task<int> AwaitAssignButtonClick(CancellationToken ct)
		{
			ct.Register(_awaitAssignButtonClickTcs);
			return _awaitAssignButtonClickTcs.Task;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _returnButton.Click.ToFirstTask(ct);
		}

		#endregion
	}
}
