/*
 * Gallery top page. It lists the category models, shows the completed-quest count on a badge, and
 * opens a summary dialog from the info button. It also loads a character actor and slides it into
 * place. Binding follows the usual pattern: bind to any view model already present at start,
 * rebind on each data context change, and redraw only the changed property. Callers navigate by
 * awaiting a category click, the quest button or the return button.
 */
#pragma warning disable 108  // 'new' keyword not required

using System;
using System.Collections;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.Timeline.Unity;
using TaskNavigation;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ComponentModel = WelneLio.ComponentModel;

namespace Belsavio.Pages.Gallery
{
	[WelneLio.DataContextType(typeof(Belsavio.Pages.Gallery.GalleryPageModel))]
	public partial class GalleryPage : PageViewBase<MainScene>, IAssetConsumer, Belsavio.Dialog.IDialogUser
	{
		#pragma warning disable 649
		[SerializeField] private Text _titleText;
		[SerializeField] private CommonButton _questButton;
		[SerializeField] private CommonBadge _questBadge;
		[SerializeField] private CommonButton _infoButton;
		[SerializeField] private RectTransform _actorContainer;
		[SerializeField] private CircleMenuAnimator _circleMenuAnimator;
		[SerializeField] private ListView _contentListView;
		[SerializeField] private CommonButton _returnButton;
		#pragma warning restore 649

		/// <summary>
		/// A plain Subject keeps no past values, so a click is seen only by subscribers that exist
		/// at that moment.
		/// </summary>
		private ISubject<GalleryCategoryContentModel> _itemClicked
			= new Subject<GalleryCategoryContentModel>();

		public GalleryPageModel ViewModel => (GalleryPageModel)
			((AsyncFrameworkElement)this).DataContext;

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null) return;

					this.SetBindingThis(ViewModel);

					SetContentModels(ViewModel?.ContentModels);
					// The null-conditional turns the count into int?, so ?? 0 brings it back to an
					// int for the badge.
					SetQuestCompletedCount(ViewModel?.QuestCompletedCount ?? 0);
				});



			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case nameof(ViewModel.ContentModels):
							SetContentModels(ViewModel?.ContentModels);
							break;

						case nameof(ViewModel.QuestCompletedCount):
							SetQuestCompletedCount(ViewModel?.QuestCompletedCount ?? 0);
							break;

					}
				});

			// Covers a data context that was assigned before the subscriptions above existed.
			if (ViewModel != null)
			{
				this.SetBindingThis(ViewModel);

				SetContentModels(ViewModel?.ContentModels);
				SetQuestCompletedCount(ViewModel?.QuestCompletedCount ?? 0);
			}
		}


		protected override void StartInternal()
		{
			this.OnStart();

			// Localized labels are set once here, separately from the data-bound values.
			_titleText.text = ScriptLocalization.TermDefinition_Common.Gallery;
			_questButton.Label = ScriptLocalization.TermDefinition_Common.GalleryRegistrationQuest;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}


		private void SetBindingThis(GalleryPageModel value)
		{
			DataContextDisposables.Add(_contentListView.ItemClicked.Subscribe(e =>
			{
				// The cast depends on the list's data context being the
				// GalleryCategoryContentModel array passed in by SetContentModels.
				this._itemClicked.OnNext((GalleryCategoryContentModel)e.EventArgs.Item);
			}));

			DataContextDisposables.Add(_infoButton.Click.Subscribe(() =>
			{
				TaskHelper.StartCoroutine(ShowGalleryRegistrationCountDialogIterator()).FireAndForget();
			}));



			// The menu animation is sized by the number of categories, so ContentModels must be
			// non-null when binding.
			_circleMenuAnimator.StartInitialAnimation(value.ContentModels.Length);
			// The actor animation starts on each binding and stops when CancelOnDestroy is
			// signalled.
			TaskHelper.StartCoroutine(StartInitialAnimationIterator(CancelOnDestroy)).FireAndForget();
		}


		private IEnumerator ShowGalleryRegistrationCountDialogIterator()
		{
			// The counts are read when the dialog opens, so they reflect the view model at that
			// moment.
			var model = new GallerySummaryDialogModel
			{
				Count = ViewModel.QuestCompletedCount,
				Total = ViewModel.QuestTotalCount,
				Title = ScriptLocalization.TermDefinition_Common.GalleryRegistrationQuest,
				Text = ScriptLocalization.TermDefinition.TutourialDialog3_4,
			};
			yield return this.ShowDialogAsync(model);
		}


		private IEnumerator StartInitialAnimationIterator(CancellationToken ct)
		{
			var loadTask = _actorContainer.gameObject
				.SetDramaActorPrefabAsync(this.GetAssetManager(), ImageExtensions.ActorName.Conrad);

			yield return loadTask;

			var actor = loadTask.Result;
			// If no actor was loaded, the page stays as it is and nothing slides in.
			if (actor == null)
				yield break;


			yield return TaskHelper.Delay(0.2f, this, ct);
			// Checked after the 0.2 s wait, because the page may have been destroyed while it was
			// waiting.
			if (ct.IsCancellationRequested) yield break;

			var pos = _actorContainer.anchoredPosition;
			// Only x changes, so y is kept; the container moves to x = -650 over 0.6 s with a
			// cubic ease-out.
			pos.x = -650.0f;
			var easingFunction = new WelneLio.Timeline.CubicEase { Mode = WelneLio.Timeline.EasingMode.EaseOut };

			// The tween is not awaited, so the iterator finishes at once while the movement
			// continues.
			_actorContainer.TweenAnchoredPositionAsync(0.6f, pos, easingFunction)
				.FireAndForget();
		}


		private void SetContentModels(GalleryCategoryContentModel[] value)
		{
			_contentListView.DataContext = value;
		}


		private void SetQuestCompletedCount(int value)
		{
			_questBadge.SetData(value);
		}


		public Task<GalleryCategoryContentModel> AwaitItemClick(CancellationToken ct)
		{
			return _itemClicked.ToFirstTask(ct);
		}


		// ギャラリー登録クエストボタンが押下されるまで待機する

		public Task AwaitMission(CancellationToken ct)
		{
			return this._questButton.Click.ToFirstTask(ct);
		}


		public Task AwaitReturn(CancellationToken ct)
		{
			return this._returnButton.Click.ToFirstTask(ct);
		}



	}
}
