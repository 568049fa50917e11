/*
 * Runs the expedition top page: it loads the ExpeditionPageModel, plays the circle menu animation
 * and slides in an actor, and it shows or hides the related job panel. When the model's Received
 * stream emits a result, the actor fades out, each report drama is shown in turn as a dialog, and
 * then the actor slides and fades back in. Callers wait on the solo expedition button and the
 * return button through the Await methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Support.Unity;
using WelneLio.Timeline;
using WelneLio.Timeline.Unity;
using WelneLio.UI.Controls;
using TaskNavigation;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Expedition
{
    [DataContextType(typeof(ExpeditionPageModel))]
    public class ExpeditionPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {
        public ExpeditionPage()
        {
        }

        System.Type IDataContextType.DataContextType => typeof(ExpeditionPageModel);

        public ExpeditionPageModel ViewModel => (ExpeditionPageModel)DataContext;

        void OnStart()
        {
            // A change to a null context leaves the current bindings and job panel as they are.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
                SetRelatedJob(ViewModel?.RelatedJob);
            });

            // Only a RelatedJob change updates the view; the other two property names are matched
            // and ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ExpeditionPageModel.RelatedJob):
                    {
                        SetRelatedJob(ViewModel?.RelatedJob);
                        break;
                    }
                    case nameof(ExpeditionPageModel.ReceiveReportDramas):
                    {
                        break;
                    }
                    case nameof(ExpeditionPageModel.Received):
                    {
                        break;
                    }
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetRelatedJob(ViewModel?.RelatedJob);
            }
        }

        [SerializeField]
        Text _titleText;
        [SerializeField]
        CommonButton _infoButton;
        [SerializeField]
        RectTransform _actorContainer;
        [SerializeField]
        CanvasGroup _jobGroup;
        [SerializeField]
        ContentControl _jobContent;

        [SerializeField]
        CircleMenuAnimator _circleMenuAnimator;
        [SerializeField]
        List<CommonButton> _menuButton;
        [SerializeField]
        CommonButton _returnButton;

        /// <summary>
        /// The first entry of _menuButton is taken as the solo expedition button.
        /// </summary>
        CommonButton SoloExpeditionButton
        {
            get { return _menuButton[0]; }
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // Animations start only after the model has loaded; the actor animation is tied to
            // CancelOnDestroy, not to the token passed in.
            yield return ViewModel.LoadAsync();
            _circleMenuAnimator.StartInitialAnimation();
            StartInitialAnimationIterator(CancelOnDestroy).StartCoroutine().FireAndForget();
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ExpeditionPage.Title;
            SoloExpeditionButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ExpeditionPage.SoloExpeditionButton;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        void SetBindingThis(ExpeditionPageModel value)
        {
            DataContextDisposables.Add(_infoButton.Click.Subscribe(() => ShowExpeditionCollectionStatusDialogIterator().StartCoroutine().FireAndForget()));
            // The fade-out and the report dialogs start together; only after the whole report
            // sequence finishes does the actor come back with a shorter 0.4 second slide and a 0.2
            // second fade-in.
            DataContextDisposables.Add(value.Received.Subscribe(x =>
            {
                var actorGroup = _actorContainer.GetComponent<CanvasGroup>();
                actorGroup.FadeAsync(0f, 0.5f).FireAndForget();

                ShowExpeditionReportIterator(value, x, this.GetNavigationToken()).StartCoroutine().Then(_ =>
                {
                    BringInActor(0.4f);
                    actorGroup.FadeAsync(1f, 0.2f).FireAndForget();
                }).FireAndForget();
            }));
        }

        IEnumerator StartInitialAnimationIterator(CancellationToken ct)
        {
            var loadTask = _actorContainer.gameObject.SetDramaActorPrefabAsync(this.GetAssetManager(), ImageExtensions.ActorName.Cecile);
            yield return loadTask;
            var actor = loadTask.Result;
            // If no actor prefab could be set up, the slide-in is skipped.
            if (actor == null)
            {
                yield break;
            }

            yield return TaskHelper.Delay(0.2f, this, ct);
            // The delay may end because of cancellation, so this check stops the slide on a
            // destroyed page.
            if (ct.IsCancellationRequested)
            {
                yield break;
            }

            BringInActor(0.6f);
        }

        /// <summary>
        /// Snaps the container to x = 0 and then tweens it to x = -670 while keeping y, so every
        /// call replays the same slide regardless of where the actor was.
        /// </summary>
        void BringInActor(float duration)
        {
            var startPosition = _actorContainer.anchoredPosition;
            startPosition.x = 0f;
            _actorContainer.anchoredPosition = startPosition;
            _actorContainer.TweenAnchoredPositionAsync(duration, new Vector2(-670f, startPosition.y), new CubicEase { Mode = EasingMode.EaseOut }).FireAndForget();
        }

        void SetRelatedJob(JobContentModel value)
        {
            _jobContent.DataContext = value;
            UpdateLayout(value != null);
        }

        /// <summary>
        /// Only alpha and raycast blocking are toggled, so a hidden job panel neither shows nor
        /// takes input.
        /// </summary>
        void UpdateLayout(bool isJobEnabled)
        {
            _jobGroup.alpha = isJobEnabled ? 1 : 0;
            _jobGroup.blocksRaycasts = isJobEnabled;
        }

        IEnumerator ShowExpeditionReportIterator(
            ExpeditionPageModel model,
            Belsavio.DataModels.ExpeditionResult result,
            CancellationToken ct)
        {
            // Each drama is registered as an advance before it is created, and dramas that cannot
            // be created are skipped. Dialogs are shown one at a time, each awaited, and a null
            // drama list shows nothing, so the caller's continuation runs right away.
            var dramaManager = this.GetDataBagValue<DramaManager>();
            if (model.ReceiveReportDramas != null)
            {
                foreach (var x in model.ReceiveReportDramas)
                {
                    dramaManager.RegisterAdvance(x, Belsavio.Common.DramaType.Adv);
                    var drama = dramaManager.CreateDrama(this, x);
                    if (drama == null)
                    {
                        continue;
                    }

                    var dialogModel = new ExpeditionReportDialogModel(result, drama, ct);
                    yield return this.ShowDialogModel(dialogModel, null, ct);
                }
            }
        }

        IEnumerator ShowExpeditionCollectionStatusDialogIterator()
        {
            var model = new ExpeditionCollectionStatusDialogModel(NavigationToken);
            yield return this.ShowDialogModel(model);
        }

        public Task AwaitSoloExpeditionButton(CancellationToken ct)
        {
            return SoloExpeditionButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Completes on the first click on the return button after the call.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }
    }
}
