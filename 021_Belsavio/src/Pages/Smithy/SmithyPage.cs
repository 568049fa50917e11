/*
 * Runs the blacksmith hub: a menu of smithy actions, an optional job panel, an animated character,
 * and a result sequence shown after a craft or an ability redraw. SmithyPage waits for its view
 * model to load, then binds it on start and on each data-context change, and renders the related
 * job whenever that property changes. Binding subscribes to the model's EquipmentCrafted event.
 * Its handler fades the character out, plays each drama step of the report alongside the dialog
 * queue, and then brings the character back. The end of that sequence is pushed to
 * _retryCraftOrInstanceAbilityRedraw, and callers read it, along with each menu choice, through
 * the Await methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Timeline;
using WelneLio.Timeline.Unity;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using static I2.Loc.ScriptLocalization;

namespace Belsavio.Pages.Smithy
{
    [DataContextType(typeof(SmithyPageModel))]
    public class SmithyPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        #region mapping

        [SerializeField]
        Text _titleText;

        [SerializeField]
        RectTransform _actorContainer;

        [SerializeField]
        CanvasGroup _jobGroup;

        [SerializeField]
        ContentControl _jobContent;

        [SerializeField]
        CommonButton _historyButton;

        [SerializeField]
        CircleMenuAnimator _circleMenuAnimator;

        [SerializeField]
        List<CommonButton> _menuButtons;

        [SerializeField]
        CommonButton _returnButton;

        #endregion

        /// <summary>
        /// Receives one result at the end of each report sequence, carrying CanCraftEquipment as
        /// read at that moment. A plain subject keeps no value, so only an
        /// AwaitRetryCraftOrInstanceAbilityRedraw already pending sees the result.
        /// </summary>
        ISubject<SmithyReportDialogResult> _retryCraftOrInstanceAbilityRedraw
            = new Subject<SmithyReportDialogResult>();

        Type IDataContextType.DataContextType { get { return typeof(SmithyPageModel); } }

        public SmithyPageModel ViewModel
        {
            get { return (SmithyPageModel)DataContext; }
        }

        /// <summary>
        /// A property change re-renders only RelatedJob; OnJobCompleted is matched but does nothing
        /// here.
        /// </summary>
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                // render dependency properties from the new ViewModel
                SetBindingThis(ViewModel);
                SetRelatedJob(ViewModel?.RelatedJob);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "RelatedJob":
                        SetRelatedJob(ViewModel?.RelatedJob);
                        break;
                    case "OnJobCompleted":
                        break;
                }
            });

            // render dependency properties from the existing ViewModel
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetRelatedJob(ViewModel?.RelatedJob);
            }
        }

        /// <summary>
        /// These read fixed positions in _menuButtons, so the list needs at least five buttons.
        /// </summary>
        CommonButton CraftEquipmentButton { get { return _menuButtons[0]; } }
        CommonButton UpgradeEquipmentButton { get { return _menuButtons[1]; } }
        CommonButton EquipmentEvolutionButton { get { return _menuButtons[2]; } }
        CommonButton AbilityRedrawButton { get { return _menuButtons[3]; } }
        CommonButton CombineEnhancerButton { get { return _menuButtons[4]; } }

        /// <summary>
        /// Page initialization waits for the view model's LoadAsync to finish, so ViewModel must
        /// already be set.
        /// </summary>
        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            yield return ViewModel.LoadAsync();
        }

        protected override void StartInternal()
        {
            OnStart();

            _titleText.text = TermDefinition_SmithyView.Blacksmith;
            _historyButton.Label = TermDefinition_SmithyView.CraftHistory;
            CraftEquipmentButton.Label = TermDefinition_Common.ForgeEquipment;
            UpgradeEquipmentButton.Label = TermDefinition_Common.EnhanceEquipment;
            EquipmentEvolutionButton.Label = TermDefinition_Common.EquipmentEvolution;
            AbilityRedrawButton.Label = TermDefinition_Common.AwakenedShuffle;
            CombineEnhancerButton.Label = TermDefinition_Common.EnhanceCard;
            _returnButton.Label = TermDefinition_Common.Back;

            CraftEquipmentButton.Name = "CraftEquipmentButton";
            UpgradeEquipmentButton.Name = "UpgradeEquipmentButton";
            EquipmentEvolutionButton.Name = "EquipmentEvolutionButton";
            AbilityRedrawButton.Name = "AbilityRedrawButton";
            CombineEnhancerButton.Name = "CombineEnhancerButton";

            _returnButton.Sound = SoundEffectNames.Cancel;
        }

        /// <summary>
        /// A null job hides the job panel and stops it from taking pointer input, and any job shows
        /// it.
        /// </summary>
        void SetRelatedJob(JobContentModel value)
        {
            _jobContent.DataContext = value;
            UpdateLayout(value != null);
        }

        /// <summary>
        /// Runs on every bind, so each bind also restarts the opening animation and loads the actor
        /// again.
        /// </summary>
        void SetBindingThis(SmithyPageModel value)
        {
            // The handler returns showTask, so the task for the whole report sequence goes back to
            // whoever raises EquipmentCrafted. The character fades out over 0.5 s. When the
            // sequence ends it slides in over 0.4 s and fades back in over 0.2 s.
            DataContextDisposables.Add(value.EquipmentCrafted.Subscribe((_, vm) =>
            {
                var actorGroup = _actorContainer.GetComponent<CanvasGroup>();

                actorGroup.FadeAsync(0f, 0.5f).FireAndForget();

                var showTask = ShowOnEquipmentCraftedAsync(vm, value);

                showTask.Then(t =>
                {
                    BringInActor(0.4f);
                    actorGroup.FadeAsync(1f, 0.2f).FireAndForget();
                }).FireAndForget();

                return showTask;
            }));

            TaskHelper.StartCoroutine(StartInitialAnimationIterator(CancelOnDestroy)).FireAndForget();
        }

        /// <summary>
        /// Stops without moving the actor if the prefab load returns null, or if the destroy token
        /// is cancelled during the 0.2 s pause. Otherwise the actor slides in over 0.6 s.
        /// </summary>
        IEnumerator StartInitialAnimationIterator(CancellationToken ct)
        {
            _circleMenuAnimator.StartInitialAnimation();

            var loadTask = _actorContainer.gameObject.SetDramaActorPrefabAsync(this.GetAssetManager(), ImageExtensions.ActorName.Rutile);
            yield return loadTask;

            var actor = loadTask.Result;
            if (actor == null)
                yield break;

            yield return TaskHelper.Delay(0.2f, this, ct);
            if (ct.IsCancellationRequested)
                yield break;

            BringInActor(0.6f);
        }

        /// <summary>
        /// Snaps the container to x = 0, then tweens it to x = -700 with a cubic ease-out and keeps
        /// y. For example, y = 120 moves from (0, 120) to (-700, 120). The move is not awaited.
        /// </summary>
        void BringInActor(float duration)
        {
            var pos = _actorContainer.anchoredPosition;
            pos.x = 0f;
            _actorContainer.anchoredPosition = pos;

            _actorContainer.TweenAnchoredPositionAsync(duration, new Vector2(-700, pos.y), new CubicEase { Mode = EasingMode.EaseOut })
                .FireAndForget();
        }

        /// <summary>
        /// Craft reports get the cancellable sequence that clears the drama scene afterwards, and
        /// every other discriminator gets the ability-redraw sequence. Both coroutines run under
        /// NavigationToken.
        /// </summary>
        Task ShowOnEquipmentCraftedAsync(SmithyReportDialogModelBase dialogModel, SmithyPageModel pageModel)
        {
            if (dialogModel.SmithyInfo.Discriminator == SmithyInfoType.Craft)
                return TaskHelper.StartCoroutine(ShowOnEquipmentCraftedIterator(dialogModel, pageModel, NavigationToken), NavigationToken);
            else
                return TaskHelper.StartCoroutine(ShowOnInstanceAbilityRedrawIterator(dialogModel, pageModel), NavigationToken);
        }

        /// <summary>
        /// Each drama step starts its pose and camera, then waits until both are done and the
        /// dialog queue, bounded by ct, has also finished. Steps run in array order, and an empty
        /// array goes straight to the result. On cancellation the sequence leaves without pushing a
        /// result.
        /// </summary>
        IEnumerator ShowOnEquipmentCraftedIterator(SmithyReportDialogModelBase dialogModel, SmithyPageModel pageModel, CancellationToken ct)
        {
            var dramaManager = DramaManager.GetOrCreateInstance(DramaPage.Smithy);
            var dramas = dialogModel.Dramas;
            // The finally block clears the drama scene even when the coroutine is stopped at a
            // yield, so a cancelled navigation does not leave the pose and camera behind.
            try
            {
                for (var i = 0; i < dramas.Length; i++)
                {
                    var drama = dramas[i];
                    var poseTask = dramaManager.SetPoseAsync(drama.Character, drama.PoseName, drama.LookTarget, drama.FacialKey);
                    var cameraTask = dramaManager.SetCameraAsync(drama.AdditiveCamera);
                    var showResultTask = dialogModel.AwaitQueueAsync().WaitAsync(ct);
                    yield return WelneLio.TaskHelper.WhenAll(poseTask, cameraTask, showResultTask);
                    if (ct.IsCancellationRequested)
                        yield break;
                }
                // Waits one frame after the last step before pushing the result.
                yield return null;
                _retryCraftOrInstanceAbilityRedraw.OnNext(new SmithyReportDialogResult(ToNextPage: pageModel.CanCraftEquipment));
            }
            finally
            {
                DramaManager.GetInstance().Clear();
            }
        }

        /// <summary>
        /// Runs the same steps, but without a token on the queue wait and without clearing the
        /// drama scene. It then waits for the return button before pushing the result.
        /// </summary>
        IEnumerator ShowOnInstanceAbilityRedrawIterator(SmithyReportDialogModelBase dialogModel, SmithyPageModel pageModel)
        {
            var dramaManager = DramaManager.GetOrCreateInstance(DramaPage.Smithy);
            var dramas = dialogModel.Dramas;
            for (var i = 0; i < dramas.Length; i++)
            {
                var drama = dramas[i];
                var poseTask = dramaManager.SetPoseAsync(drama.Character, drama.PoseName, drama.LookTarget, drama.FacialKey);
                var cameraTask = dramaManager.SetCameraAsync(drama.AdditiveCamera);
                var showResultTask = dialogModel.AwaitQueueAsync();
                yield return TaskHelper.WhenAll(poseTask, cameraTask, showResultTask);
            }
            yield return AwaitReturn(CancellationToken.None);
            _retryCraftOrInstanceAbilityRedraw.OnNext(new SmithyReportDialogResult(ToNextPage: pageModel.CanCraftEquipment));
        }

        /// <summary>
        /// Alpha and raycast blocking change together, so the hidden panel also cannot be clicked.
        /// </summary>
        void UpdateLayout(bool isJobEnabled)
        {
            _jobGroup.alpha = isJobEnabled ? 1 : 0;
            _jobGroup.blocksRaycasts = isJobEnabled;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }

        public Task AwaitCombineEnhancerSelect(CancellationToken ct)
        {
            return CombineEnhancerButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Built only from ct, not from any button.
        /// </summary>
        public Task AwaitCombineMaterialSelect(CancellationToken ct)
        {
            return ct.ToTask();
        }

        public Task AwaitCraftEquipmentSelect(CancellationToken ct)
        {
            return CraftEquipmentButton.Click.ToFirstTask(ct);
        }

        public Task AwaitUpgradeEquipmentSelect(CancellationToken ct)
        {
            return UpgradeEquipmentButton.Click.ToFirstTask(ct);
        }

        public Task AwaitEquipmentEvolutionSelect(CancellationToken ct)
        {
            return EquipmentEvolutionButton.Click.ToFirstTask(ct);
        }

        public Task AwaitAbilityRedrawClick(CancellationToken ct)
        {
            return AbilityRedrawButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Completes with the first result pushed after the call.
        /// </summary>
        public Task<SmithyReportDialogResult> AwaitRetryCraftOrInstanceAbilityRedraw(CancellationToken ct)
        {
            return _retryCraftOrInstanceAbilityRedraw.ToFirstTask(ct);
        }

        public Task AwaitCraftedEquipmentHistroySelect(CancellationToken ct)
        {
            return _historyButton.Click.ToFirstTask(ct);
        }
    }
}
