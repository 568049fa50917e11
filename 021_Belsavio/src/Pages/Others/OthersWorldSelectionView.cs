/*
 * Lists worlds in a virtualized grid and turns each pick into one of three outcomes: close the
 * page with that world for viewing, report a colosseum teleport, or do nothing. Setting the data
 * context fills the grid and subscribes to its selections. Each selection runs a chain of
 * confirmation dialogs as a coroutine wrapped in a task. A View outcome completes the shared
 * TaskCompletionSource that AwaitRunToEnd hands out. A teleport to or a return from the colosseum
 * pushes an event on ColosseumWorldSelected. The return button is awaited separately through
 * AwaitReturn.
 */
using I2.Loc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using GeneratedCommon.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Others
{
	[DataContextType(typeof(OthersWorldSelectionPageModel))]
	public partial class OthersWorldSelectionView : CommonView, IDataContextType, IConsumableDialogUser, IGoldConsumptionDialogUser
	{
		[SerializeField] Text _titleText;
		[SerializeField] RectTransform _scrollRect;
		[SerializeField] GameObject _subHeaderGroup;
		[SerializeField] RawImage _bannerImage;
		[SerializeField] Text _contentListText;
		[SerializeField] VirtualizingGridListView _contentListView;
		[SerializeField] CommonButton _returnButton;

		/// <summary>
		/// Raised for every selection that ends in SelectedConfirmationResult.ColosseumTeleport,
		/// which covers both teleporting to the colosseum and returning from it; unlike _tcs it can
		/// fire more than once.
		/// </summary>
		readonly Subject<Null> _colosseumWorldSelected = new Subject<Null>();

		/// <summary>
		/// Completed by the first selection that resolves to View; later View selections reach
		/// TrySetResult and are ignored rather than throwing.
		/// </summary>
		readonly TaskCompletionSource<World> _tcs = new TaskCompletionSource<World>();

		Type IDataContextType.DataContextType { get { return typeof(OthersWorldSelectionPageModel); } }

		internal IObservable<Null> ColosseumWorldSelected { get { return _colosseumWorldSelected; } }

		/// <summary>
		/// Only fixed localized labels and the layout are set here, before any data context exists;
		/// list content arrives through SetData.
		/// </summary>
		protected override void OnInitialized(System.Threading.CancellationToken ct)
		{
			_titleText.text = ScriptLocalization.TermDefinition_OthersWorldSelectionView.World;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
			SetLayout();
		}

		void OnDataInitialized(OthersWorldSelectionPageModel data)
		{
			// The token is captured once, so every confirmation chain started from this
			// subscription shares it; the subscription itself goes into DataContextDisposables.
			var ct = CancelOnUnsubscribed;
			this.DataContextDisposables.Add(
				_contentListView.SubscribeResult<World>(selectedWorld =>
				{
					// The chain's outcome is passed with the selected world to
					// InvokeConfirmedAction; the task is started and not awaited here.
					SelectedConfirmationAsync(data, selectedWorld, data.PresentWorld, ct)
						.OnSuccess(result => InvokeConfirmedAction(selectedWorld, result))
						.FireAndForget();
				})
			);
		}

		/// <summary>
		/// Starts from View and runs a dialog chain only for worlds with IsWatching set. A watching
		/// colosseum world gets the teleport chain. A watching home world, while the present world
		/// is the colosseum, gets the return chain. Any other case, such as a colosseum world that
		/// is not watching, resolves to View at once without a dialog.
		/// </summary>
		Task<SelectedConfirmationResult> SelectedConfirmationAsync(OthersWorldSelectionPageModel data, World selectedWorld, World presentWorld, System.Threading.CancellationToken ct)
		{
			var result = Task.FromResult(SelectedConfirmationResult.View);
			if (selectedWorld.IsWatching)
			{
				if (selectedWorld.WorldType == WorldType.Colosseum)
				{
					// The iterator reports its outcome through setResult, which becomes the task's
					// result.
					result = TaskHelper.StartCoroutine<SelectedConfirmationResult>(setResult => ColosseumTeleportConfirmationIterator(setResult, data, selectedWorld, ct), ct);
				}
				else if (presentWorld.WorldType == WorldType.Colosseum && selectedWorld.IsHome)
				{
					result = TaskHelper.StartCoroutine<SelectedConfirmationResult>(setResult => ReturnFromColosseumConfirmationIterator(data, setResult, selectedWorld, ct), ct);
				}
			}

			return result;
		}

		/// <summary>
		/// Three gates run in order: a Cancel/View/Join choice, the validation warnings, then the
		/// consumable-use confirmation. Only a Join that passes both later gates reports
		/// ColosseumTeleport; each task is yielded before its Result is read.
		/// </summary>
		IEnumerator ColosseumTeleportConfirmationIterator(Action<SelectedConfirmationResult> setResult, OthersWorldSelectionPageModel data, World world, System.Threading.CancellationToken ct)
		{
			var confirmTask = ShowColosseumTeleportConfirmationDialogAsync(world, ct);
			yield return confirmTask;

			switch (confirmTask.Result)
			{
				case ColosseumTeleportConfirmationDialogModel.Result.Cancel:
					setResult(SelectedConfirmationResult.Cancel);
					yield break;
				case ColosseumTeleportConfirmationDialogModel.Result.View:
					setResult(SelectedConfirmationResult.View);
					yield break;
				case ColosseumTeleportConfirmationDialogModel.Result.Join:
					// 続行
					break;
			}

			// Success shows no dialog and yields true; any other validation result shows a
			// warning, and a false answer ends the chain as Cancel.
			var attentionTask = ShowColosseumTeleportErrorOrAttentionDialogAsync(data, world, ct);
			yield return attentionTask;

			if (!attentionTask.Result)
			{
				setResult(SelectedConfirmationResult.Cancel);
				yield break;
			}

			var consumableUseTask = ShowColosseumTeleportUseConfirmationDialogAsync(world, ct);
			yield return consumableUseTask;

			if (!consumableUseTask.Result)
			{
				setResult(SelectedConfirmationResult.Cancel);
				yield break;
			}

			setResult(SelectedConfirmationResult.ColosseumTeleport);
		}


		/// <summary>
		/// Passes the world id, null for the second argument and the colosseum teleporter type; a
		/// false result makes the teleport chain end as Cancel.
		/// </summary>
		Task<bool> ShowColosseumTeleportUseConfirmationDialogAsync(World world, System.Threading.CancellationToken ct)
		{
			return this.GetConsumableDialogManager().ShowTeleportAsync(world.Id, null, ConsumableCode.TeleporterType.Colosseum, ct);
		}

		Task<ColosseumTeleportConfirmationDialogModel.Result> ShowColosseumTeleportConfirmationDialogAsync(World world, System.Threading.CancellationToken ct)
		{
			return this.GetDialogGroup().ShowModalResultDialogAsync<ColosseumTeleportConfirmationDialogModel.Result>(new ColosseumTeleportConfirmationDialogModel(world), ct);
		}

		Task<ColosseumTeleportReturnConfirmationDialogModel.Result> ShowCreateColosseumTeleportReturnConfirmationDialogAsync(System.Threading.CancellationToken ct)
		{
			return this.GetDialogGroup().ShowModalResultDialogAsync<ColosseumTeleportReturnConfirmationDialogModel.Result>(new ColosseumTeleportReturnConfirmationDialogModel(), ct);
		}

		Task<bool> ShowColosseumTeleportReturnReConfirmationDialogAsync(System.Threading.CancellationToken ct)
		{
			// Yes/No dialog whose bool result decides whether the return goes ahead.
			var model = new CommonDialogModel(ScriptLocalization.TermDefinition_OthersWorldSelectionView.ReturnReConfirmationDialogTitle, ScriptLocalization.TermDefinition_OthersWorldSelectionView.ReturnReConfirmationDialogBody, CommonDialogMode.YesNo, null);
			return this.GetDialogGroup().ShowModalResultDialogAsync<bool>(model, ct);
		}

		/// <summary>
		/// Maps the model's colosseum validation to a warning dialog. The last three cases pass
		/// CommonDialogMode.Confirm instead of the default mode; in every case the caller continues
		/// only when the returned bool is true. Any unlisted ValidateResult throws
		/// NotImplementedException, so a new result needs a case here.
		/// </summary>
		Task<bool> ShowColosseumTeleportErrorOrAttentionDialogAsync(OthersWorldSelectionPageModel data, World world, System.Threading.CancellationToken ct)
		{
			var result = data.ValidateTeleportForColosseum(world);

			switch (result)
			{
				case OthersWorldSelectionPageModel.ValidateResult.Success:
					return Task.FromResult(true);
				case OthersWorldSelectionPageModel.ValidateResult.CannotEntry:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.CannotEntryInTeleporting);
				case OthersWorldSelectionPageModel.ValidateResult.StayingAnyWorld:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.UsableColosseumTeleportOnlyHomeWorld);
				case OthersWorldSelectionPageModel.ValidateResult.WorldFilterInvalidated:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.WorldFilterInvalidatedInTeleporting);
				case OthersWorldSelectionPageModel.ValidateResult.LacksStrongholdGrade:
					// The localized format string is filled with the world's nullable minimum
					// stronghold grade.
					return this.GetDialogGroup().ShowWarningMessageAsync(
						string.Format(ScriptLocalization.TermDefinition_OthersWorldSelectionView.LacksStrongholdGradeInTeleportingFormat, world.MinimumStrongholdGradeForTeleport.Value));
				case OthersWorldSelectionPageModel.ValidateResult.OverStrongholdGrade:
					// Likewise filled with the world's nullable maximum stronghold grade.
					return this.GetDialogGroup().ShowWarningMessageAsync(
						string.Format(ScriptLocalization.TermDefinition_OthersWorldSelectionView.OverStrongholdGradeInTeleportingFormat, world.MaximumStrongholdGradeForTeleport.Value));
				case OthersWorldSelectionPageModel.ValidateResult.CapturedHero:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.CapturedHeroInTeleporting);
				case OthersWorldSelectionPageModel.ValidateResult.SomethingInMarching:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.SomethingInMarchingInTeleporting);
				case OthersWorldSelectionPageModel.ValidateResult.VisitingCentral:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.VisitingCentralInTeleporting);
				case OthersWorldSelectionPageModel.ValidateResult.HasEffectiveTitle:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.HasEffectiveTitleInTeleporting, CommonDialogMode.Confirm);
				case OthersWorldSelectionPageModel.ValidateResult.HasPrisoner:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.HasPrisonerInTeleporting, CommonDialogMode.Confirm);
				case OthersWorldSelectionPageModel.ValidateResult.HasProgressOfSomethingRankingEvent:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.HasProgressOfSomethingRankingEventInTeleporting, CommonDialogMode.Confirm);
				default:
					throw new NotImplementedException(result.ToString());
			}
		}

		/// <summary>
		/// Return chain: a Cancel/Return/View choice, the validation warnings, a Yes/No
		/// reconfirmation, then the return request itself through data.ReturnFromColosseumAsync.
		/// Unlike the teleport chain, it performs the action before reporting ColosseumTeleport.
		/// The parameter order differs from the teleport iterator, with data first.
		/// </summary>
		IEnumerator ReturnFromColosseumConfirmationIterator(OthersWorldSelectionPageModel data, Action<SelectedConfirmationResult> setResult, World world, System.Threading.CancellationToken ct)
		{
			// ダイアログ
			{
				var dialogTask = ShowCreateColosseumTeleportReturnConfirmationDialogAsync(ct);
				yield return dialogTask;

				// Cancellation is checked before Result is read, so a task ended along with ct is
				// never read.
				if (ct.IsCancellationRequested)
				{
					setResult(SelectedConfirmationResult.Cancel);
					yield break;
				}

				switch (dialogTask.Result)
				{
					case ColosseumTeleportReturnConfirmationDialogModel.Result.Cancel:
						setResult(SelectedConfirmationResult.Cancel);
						yield break;
					case ColosseumTeleportReturnConfirmationDialogModel.Result.Return:
						// 続行
						break;
					case ColosseumTeleportReturnConfirmationDialogModel.Result.View:
						setResult(SelectedConfirmationResult.View);
						yield break;
				}
			}

			var attentionTask = ShowColosseumTeleportReturnErrorOrAttentionDialogAsync(data, world, ct);
			yield return attentionTask;

			if (!attentionTask.Result)
			{
				setResult(SelectedConfirmationResult.Cancel);
				yield break;
			}

			{
				var dialogTask = ShowColosseumTeleportReturnReConfirmationDialogAsync(ct);
				yield return dialogTask;

				if (ct.IsCancellationRequested)
				{
					setResult(SelectedConfirmationResult.Cancel);
					yield break;
				}

				if (!dialogTask.Result)
				{
					// キャンセルはアクションを抜けるので、
					// いらないかもしれないが明示的に呼ぶ
					setResult(SelectedConfirmationResult.Cancel);
					yield break;
				}
			}

			// The return request's bool decides the outcome; false reports Cancel, so no event is
			// raised.
			var t = data.ReturnFromColosseumAsync(ct);
			yield return t;

			if (ct.IsCancellationRequested)
			{
				setResult(SelectedConfirmationResult.Cancel);
				yield break;
			}

			if (!t.Result)
			{
				setResult(SelectedConfirmationResult.Cancel);
				yield break;
			}

			setResult(SelectedConfirmationResult.ColosseumTeleport);
		}

		Task<bool> ShowColosseumTeleportReturnErrorOrAttentionDialogAsync(OthersWorldSelectionPageModel data, World world, System.Threading.CancellationToken ct)
		{
			// Uses ValidateTeleportFromColosseum, whose set of results differs from the outbound
			// check, adding InLightMode and dropping the grade and filter cases.
			var result = data.ValidateTeleportFromColosseum(world);

			switch (result)
			{
				case OthersWorldSelectionPageModel.ValidateResult.Success:
					return Task.FromResult(true);
				case OthersWorldSelectionPageModel.ValidateResult.InLightMode:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.InLightModeInReturning);
				case OthersWorldSelectionPageModel.ValidateResult.CapturedHero:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.CapturedHeroInReturning);
				case OthersWorldSelectionPageModel.ValidateResult.SomethingInMarching:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.SomethingInMarchingInReturning);
				case OthersWorldSelectionPageModel.ValidateResult.VisitingCentral:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.VisitingCentralInReturning);
				case OthersWorldSelectionPageModel.ValidateResult.HasEffectiveTitle:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.HasEffectiveTitleInReturning, CommonDialogMode.Confirm);
				case OthersWorldSelectionPageModel.ValidateResult.HasPrisoner:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.HasPrisonerInReturning, CommonDialogMode.Confirm);
				case OthersWorldSelectionPageModel.ValidateResult.HasProgressOfSomethingRankingEvent:
					return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_OthersWorldSelectionView.HasProgressOfSomethingRankingEventInReturning, CommonDialogMode.Confirm);
				default:
					throw new NotImplementedException(result.ToString());
			}
		}

		/// <summary>
		/// Cancel leaves the page as it is, so the user can pick another world.
		/// </summary>
		void InvokeConfirmedAction(World selectedWorld, SelectedConfirmationResult result)
		{
			switch (result)
			{
				case SelectedConfirmationResult.Cancel:
					break;
				case SelectedConfirmationResult.View:
					_tcs.TrySetResult(selectedWorld);
					break;
				case SelectedConfirmationResult.ColosseumTeleport:
					_colosseumWorldSelected.OnNext(null);
					break;
			}
		}

		[BindingProperty("ContentModels")]
		public OthersWorldSelectionContentModel[] ContentModels
		{
			set
			{
				// EmptyIfNull treats a null array as empty. For null or zero models the
				// placeholder text is shown; otherwise it is cleared. The array itself, null
				// included, becomes the grid's data context.
				_contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_OthersWorldSelectionView.ThereAreNoWorldAvailableForSelection;
				_contentListView.DataContext = value;
			}
		}

		/// <summary>
		/// bannerHeight is always null here, so the scroll area's top offset becomes -80 and the
		/// sub header is hidden; the -290 branch would apply only with a banner height. The banner
		/// image is hidden in either case.
		/// </summary>
		void SetLayout()
		{
			int? bannerHeight = null;
			// ButtonGroupの位置指定
			_scrollRect.offsetMax = new Vector2(_scrollRect.offsetMax.x, bannerHeight == null ? -80f : -290f);
			// 表示を調整
			_bannerImage.gameObject.SetActive(false);
			_subHeaderGroup.SetActive(bannerHeight != null);
		}

		//----------------------------------------------------------------
		// BindするViewModel
		public OthersWorldSelectionPageModel ViewModel { get { return (OthersWorldSelectionPageModel)DataContext; } }

		//----------------------------------------------------------------
		// Dataのセットと取得
		protected override void SetData(object source)
		{
			// this == null uses Unity's overloaded equality, which treats a destroyed object as
			// null, so a destroyed view ignores incoming data.
			if (source == null || this == null) return;
			var data = source as OthersWorldSelectionPageModel;
			if (data == null)
			{
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Others.OthersWorldSelectionViewModel");
			}
			// The base call runs first, then the typed overload fills the grid and subscribes to
			// selections for this data.
			base.SetData(source);

			SetData(data);
		}

		void SetData(OthersWorldSelectionPageModel data)
		{
			// コンテンツモデルのセット
			ContentModels = data.ContentModels;

			// 初期表示の定義
			OnDataInitialized(data);
		}

		//----------------------------------------------------------------
		// 変更検知
		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			// モデルのキャッシュ
			var model = DataContext as OthersWorldSelectionPageModel;
			if (model == null) return;
		}

		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			// モデルのキャッシュ
			var model = DataContext as OthersWorldSelectionPageModel;
			if (model == null) return;

			// Only the ContentModels property refreshes the grid; other property names are
			// ignored.
			switch (e.PropertyName)
			{
				case "ContentModels":
					ContentModels = model.ContentModels;
					break;
			}
		}

		//----------------------------------------------------------------
		// Returnボタン
		internal Task AwaitReturn(System.Threading.CancellationToken ct)
		{
			// The cancel sound is set on each call, and the returned task completes on the first
			// click or ends with ct.
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		internal Task<World> AwaitRunToEnd(System.Threading.CancellationToken ct)
		{
			// Every call registers ct with the same _tcs and returns its single task, so all
			// callers see the same world.
			ct.Register(_tcs);
			return _tcs.Task;
		}

		/// <summary>
		/// Outcome of a confirmation chain, acted on by InvokeConfirmedAction: Cancel does nothing,
		/// View completes _tcs, and ColosseumTeleport raises ColosseumWorldSelected.
		/// </summary>
		private enum SelectedConfirmationResult
		{
			Cancel,
			View,
			ColosseumTeleport,
		}
	}
}
