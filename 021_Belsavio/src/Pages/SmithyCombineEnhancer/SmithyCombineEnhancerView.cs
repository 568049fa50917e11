/*
 * Drives a Unity screen that combines enhancers. It shows the model's content, ability and
 * requirement lists and a shortage caution. Two footer buttons, for multiple and single combines,
 * follow CombinationInfo. OnStart pushes the model's values into the controls at start, on a
 * data-context change and on each property change. A combine click starts a coroutine that picks a
 * count, either all available or from a number picker, and sends the combine through the model. It
 * then runs the animator's combine sequence and finally selects and invalidates the combined item
 * on the model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Audio;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.DataModels;
using TaskNavigation.Navigatables;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.SmithyCombineEnhancer
{
    [DataContextType(typeof(SmithyCombineEnhancerPageModel))]
    public class SmithyCombineEnhancerView : CommonView, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser, IHelpDialogUser
    {
        [SerializeField] Text _titleText = null;
        [SerializeField] Selector _contentListView = null;
        [SerializeField] Text _abilityHeaderText = null;
        [SerializeField] Selector _abilityListView = null;
        [SerializeField] Text _requirementsHeaderText = null;
        [SerializeField] ListView _requirementContentListView = null;
        [SerializeField] Text _cautionText = null;
        [SerializeField] Animator _combineAnimator = null;
        /// <summary>
        /// The list needs at least two entries: index 0 is the multiple-combine button and index 1
        /// the single-combine button.
        /// </summary>
        [SerializeField] List<CommonButton> _footerButtons = null;
        [SerializeField] CommonButton _returnButton = null;

        Type IDataContextType.DataContextType => typeof(SmithyCombineEnhancerPageModel);

        public SmithyCombineEnhancerPageModel ViewModel => (SmithyCombineEnhancerPageModel)DataContext;

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
                SetCombinationInfo(ViewModel?.CombinationInfo);
                SetContentModels(ViewModel?.ContentModels);
                SetRequiredContentModels(ViewModel?.RequiredContentModels);
                SetAbilities(ViewModel?.Abilities);
                // A missing model counts as not equipped, which keeps the multiple-combine button
                // visible.
                SetIsEquiped(ViewModel?.IsEquiped ?? false);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.CombinationInfo):
                        SetCombinationInfo(ViewModel?.CombinationInfo);
                        break;
                    case nameof(ViewModel.ContentModels):
                        SetContentModels(ViewModel?.ContentModels);
                        break;
                    case nameof(ViewModel.RequiredContentModels):
                        SetRequiredContentModels(ViewModel?.RequiredContentModels);
                        break;
                    case nameof(ViewModel.Abilities):
                        SetAbilities(ViewModel?.Abilities);
                        break;
                    case nameof(ViewModel.IsEquiped):
                        SetIsEquiped(ViewModel?.IsEquiped ?? false);
                        break;
                    // A GroupModel change needs no update in this view.
                    case nameof(ViewModel.GroupModel):
                        break;
                    default:
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetCombinationInfo(ViewModel?.CombinationInfo);
                SetContentModels(ViewModel?.ContentModels);
                SetRequiredContentModels(ViewModel?.RequiredContentModels);
                SetAbilities(ViewModel?.Abilities);
                SetIsEquiped(ViewModel?.IsEquiped ?? false);
            }
        }

        public CommonButton MultipleCombineButton => _footerButtons[0];
        public CommonButton SingleCombineButton => _footerButtons[1];


        protected override void StartInternal()
        {
            base.StartInternal();

            _titleText.text = ScriptLocalization.TermDefinition_Common.EnhanceCard;
            _abilityHeaderText.text = ScriptLocalization.TermDefinition_Common.Ability;
            _requirementsHeaderText.text = ScriptLocalization.TermDefinition_Common.RequiredElements;

            MultipleCombineButton.Label = ScriptLocalization.TermDefinition_SmithyCombineEnhancerView.EnhanceMultiple;
            SingleCombineButton.Label = ScriptLocalization.TermDefinition_SmithyCombineEnhancerView.EnhanceOne;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
            SingleCombineButton.Name = nameof(SingleCombineButton);

            OnStart();

            // Unlike the selection view, which sets the return sound inside AwaitReturn, this view
            // assigns it once at start.
            _returnButton.Sound = SoundEffectNames.Cancel;
        }

        void SetBindingThis(SmithyCombineEnhancerPageModel value)
        {
            // The token is read once per binding, so every combine run started from these two
            // buttons shares it.
            var ct = CancelOnUnsubscribed;
            DataContextDisposables.Add(
                MultipleCombineButton.Click.Subscribe(_ =>
                {
                    // true means combine all available; the single button passes false and asks
                    // for a count.
                    OnCombineButtonClicked(value, true, ct);
                }),
                SingleCombineButton.Click.Subscribe(_ =>
                {
                    OnCombineButtonClicked(value, false, ct);
                })
            );
        }

        void SetContentModels(SmithyCombineEnhancerContentModel[] value)
        {
            _contentListView.DataContext = value;
        }

        void SetAbilities(SmithyCombineEnhancerAbilityContentModel[] value)
        {
            _abilityListView.DataContext = value;
        }

        void SetCombinationInfo(EnhancerCombinationInfo value)
        {
            // For example, IsEnough false with RequiredItems present shows LackMaterial. The next
            // check blanks the text whenever RequiredItems is null, even if IsEnough is false.
            _cautionText.text = value.IsEnough
                ? string.Empty
                : ScriptLocalization.TermDefinition_SmithyCombineEnhancerView.LackMaterial;

            if (value.RequiredItems == null)
            {
                _cautionText.text = string.Empty;
            }

            // Within this view, the buttons become interactable again only here, after
            // StartCombineAnimationAsync disables them.
            SingleCombineButton.Interactable = value.IsEnough;
            // Needs both CanCombine and at least two available. With AvailableQuantity 1 the
            // button stays off even when CanCombine is true, while the single button still depends
            // on IsEnough.
            MultipleCombineButton.Interactable = value.CanCombine && value.AvailableQuantity > 1;
        }

        void SetRequiredContentModels(ItemSufficiencyContentModel<DataModels.Enhancer>[] value)
        {
            _requirementContentListView.DataContext = value.ToArray();
            // Items are read after DataContext is set so they match the new list. Each item is
            // expected to carry a CanvasGroup, and the fades are not awaited.
            var list = _requirementContentListView.Items.Select(x => x.GetComponent<CanvasGroup>()).ToList();
            list.ForEach(x => x.FadeAsync(1, 0.2f).FireAndForget());
        }

        void SetIsEquiped(bool value)
        {
            // An equipped enhancer hides the multiple-combine button entirely rather than only
            // disabling it.
            MultipleCombineButton.gameObject.SetActive(!value);
        }

        void OnCombineButtonClicked(SmithyCombineEnhancerPageModel vm, bool isAllAtOnce, CancellationToken ct)
        {
            // The coroutine is tied to ct and is not awaited, so the click handler returns at
            // once.
            TaskHelper.StartCoroutine(CombineEnhancerAsync(vm, isAllAtOnce, ct), ct).FireAndForget();
        }

        IEnumerator CombineEnhancerAsync(SmithyCombineEnhancerPageModel vm, bool isAllAtOnce, CancellationToken ct)
        {
            // Both values are taken before any wait. The animation count and the combined item id
            // later come from this snapshot even if the model replaces CombinationInfo during the
            // combine.
            var nextEnhancer = vm.CombinationInfo.BaseItem;
            var info = vm.CombinationInfo;

            // Every path through the body ends in break or yield break, so it runs at most once.
            // The condition only skips it when cancellation already happened.
            while (!ct.IsCancellationRequested)
            {
                var count = 0L;
                if (isAllAtOnce)
                {
                    // Uses the whole available quantity with no dialog.
                    count = vm.CombinationInfo.AvailableQuantity;
                }
                else
                {
                    var numberPickerModel = new NumberPickerDialogModel(vm.CombinationInfo.AvailableQuantity, 1, ScriptLocalization.TermDefinition_SmithyCombineEnhancerPage.HowManyWouldYouLikeToEnhance, ScriptLocalization.TermDefinition_Common.Cancel, ScriptLocalization.TermDefinition_Common.Ok);


                    var picked = this.GetDialogGroup().ShowModalResultDialogAsync<int>(numberPickerModel);
                    // Yields the dialog task until the picker closes.
                    yield return picked;

                    // Cancelling the picker gives no count, and nothing is combined.
                    if (picked.Result <= 0)
                    {
                        yield break;
                    }

                    count = picked.Result;
                }

                // The combined quantity travels on the enhancer sent.
                var task = vm.CombineEnhancerAsync(nextEnhancer.Create(count));
                yield return task;

                // A cancel during the request stops before the animation; nothing here undoes the
                // combine already sent.
                if (ct.IsCancellationRequested)
                {
                    yield break;
                }

                // The animation is told how many materials were required; for example, three
                // required items set the animator's Count to 3.
                yield return StartCombineAnimationAsync(info.RequiredItems.Count(), ct).OnSuccess(() =>
                {
                    // Checked again because cancellation can arrive while the animation plays.
                    if (ct.IsCancellationRequested)
                    {
                        return;
                    }

                    // The combined item is selected first, then invalidated by the same id.
                    vm.SelectedEnhancerId = info.CombinedItem.Id;
                    vm.Invalidate(info.CombinedItem.Id);
                });

                break;
            }
        }

        public Task<DataModels.Enhancer> AwaitEnhancerSelect(CancellationToken ct)
        {
            // Completes on the first requirement click and yields the enhancer behind that entry;
            // every entry must be an ItemSufficiencyContentModel of Enhancer.
            return _requirementContentListView.ItemClicked.ToFirstTask(ct)
                .OnSuccess(x => ((ItemSufficiencyContentModel<DataModels.Enhancer>)x.EventArgs.Item).Info.Item);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }

        public Task StartCombineAnimationAsync(int count, CancellationToken ct)
        {
            // The animator controller must carry an ObservableStateMachineTrigger behaviour for
            // the exit of "First" to be observed.
            var stateTrigger = _combineAnimator.GetBehaviour<ObservableStateMachineTrigger>();
            // Both combine buttons stay disabled until SetCombinationInfo runs again.
            SingleCombineButton.Interactable = false;
            MultipleCombineButton.Interactable = false;

            _combineAnimator.SetInteger("Count", count);
            _combineAnimator.SetTrigger("Start");
            var list = _requirementContentListView.Items.Select(x => x.GetComponent<CanvasGroup>()).ToList();
            // The requirement coroutine runs alongside the animation and is not awaited.
            FadeRequirementsIterator(list, ct).StartCoroutine().FireAndForget();

            // The task completes when the animator leaves the state named "First", and callers
            // resume at that moment.
            var task = stateTrigger.OnStateExitAsObservable()
                     .Where(x => x.StateInfo.IsName("First"))
                     .ToFirstTask(ct);
            // The end sound hangs off the same task, so it plays only if that state exit happens
            // before ct is cancelled.
            task.OnSuccess(() =>
            {
                this.Play(SoundEffectNames.CombineEnd, EnsembleMode.OnlyOnce).FireAndForget();
            }).FireAndForget();

            return task;
        }

        IEnumerator FadeRequirementsIterator(List<CanvasGroup> list, CancellationToken ct)
        {
            // Takes 0.2 seconds per entry, so five requirements take about one second. It stops
            // early once ct is cancelled.
            foreach (var x in list)
            {
                if (ct.IsCancellationRequested)
                {
                    yield break;
                }

                yield return new WaitForSeconds(0.2f);
            }
        }
    }
}
