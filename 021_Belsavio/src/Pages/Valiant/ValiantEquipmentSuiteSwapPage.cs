/*
 * Drives the page where a valiant's equipment suite is swapped: it mirrors a
 * ValiantEquipmentSuiteSwapPageModel onto list views, content controls, a hero portrait and a swap
 * button, and turns user input into model calls. OnStart applies every bound property once,
 * whenever the data context changes, and again for each matching property-change notification.
 * SetBindingThis attaches the scroll, click and swap handlers to DataContextDisposables. A caller
 * drives the flow by awaiting AwaitSwapButton, which resolves after a swap call has finished, or
 * AwaitReturn.
 */
using System;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using WelneLio.UI.Converters;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Valiant
{
    using GeneratedCommon;
    using GeneratedCommon.Tasks;

    [DataContextType(typeof(ValiantEquipmentSuiteSwapPageModel))]
    public class ValiantEquipmentSuiteSwapPage : PageViewBase<MainScene>, IComposite, IDataContextType, Belsavio.ResourceModel.IAssetConsumer
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private GameObject _heroContainer;
        [SerializeField]
        private ListView _equipmentListView;
        [SerializeField]
        private ContentControl _sourceSuiteContent;
        [SerializeField]
        private ContentControl _destinationSuiteContent;
        [SerializeField]
        private ScrollRect _suiteScrollRect;
        [SerializeField]
        private ListView _suiteListView;
        [SerializeField]
        private CanvasGroup _suitePrevGroup;
        [SerializeField]
        private CanvasGroup _suiteNextGroup;
        [SerializeField]
        private CommonButton _swapButton;
        [SerializeField]
        private CommonButton _returnButton;

        /// <summary>
        /// Raised from the swap callback in SetBindingThis and read only through AwaitSwapButton.
        /// Subject keeps no history, so a swap that finishes before anyone awaits is not seen
        /// later.
        /// </summary>
        private Subject<Null> _onSwapButton = new Subject<Null>();

        Type IDataContextType.DataContextType => typeof(ValiantEquipmentSuiteSwapPageModel);
        
        /// <summary>
        /// Hides the base ViewModel with a typed view of DataContext; it is null when DataContext
        /// is null, and the explicit cast throws InvalidCastException for any other type.
        /// </summary>
        public new ValiantEquipmentSuiteSwapPageModel ViewModel => (ValiantEquipmentSuiteSwapPageModel)DataContext;

        /// <summary>
        /// Wires three paths that all end in the same Set* methods: the data-context change
        /// handler, the per-property switch, and an immediate pass for a view model that is already
        /// assigned.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // SetBindingThis needs a non-null model because its handlers capture it, so a
                // cleared context applies nothing.
                if (ViewModel == null) { return; }
                SetBindingThis(ViewModel);
                SetValiant(ViewModel?.Valiant);
                SetEquipmentContents(ViewModel?.EquipmentContents);
                SetBeforeSuiteContentModel(ViewModel?.BeforeSuiteContentModel);
                SetAfterSuiteContentModel(ViewModel?.AfterSuiteContentModel);
                SetEquipmentSuiteContentModels(ViewModel?.EquipmentSuiteContentModels);
                SetCanSwap(ViewModel == null ? false : ViewModel.CanSwap);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Only the named properties are re-applied, so one notification refreshes one
                // control rather than the whole page.
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ValiantEquipmentSuiteSwapPageModel.Valiant):
                        SetValiant(ViewModel?.Valiant);
                        break;
                    case nameof(ValiantEquipmentSuiteSwapPageModel.EquipmentContents):
                        SetEquipmentContents(ViewModel?.EquipmentContents);
                        break;
                    case nameof(ValiantEquipmentSuiteSwapPageModel.BeforeSuiteContentModel):
                        SetBeforeSuiteContentModel(ViewModel?.BeforeSuiteContentModel);
                        break;
                    case nameof(ValiantEquipmentSuiteSwapPageModel.AfterSuiteContentModel):
                        SetAfterSuiteContentModel(ViewModel?.AfterSuiteContentModel);
                        break;
                    case nameof(ValiantEquipmentSuiteSwapPageModel.EquipmentSuiteContentModels):
                        SetEquipmentSuiteContentModels(ViewModel?.EquipmentSuiteContentModels);
                        break;
                    case nameof(ValiantEquipmentSuiteSwapPageModel.CanSwap):
                        SetCanSwap(ViewModel == null ? false : ViewModel.CanSwap);
                        break;
                    default:
                        break;
                }
            });

            // Covers a view model set before OnStart subscribed, running the same sequence as the
            // data-context handler.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetValiant(ViewModel?.Valiant);
                SetEquipmentContents(ViewModel?.EquipmentContents);
                SetBeforeSuiteContentModel(ViewModel?.BeforeSuiteContentModel);
                SetAfterSuiteContentModel(ViewModel?.AfterSuiteContentModel);
                SetEquipmentSuiteContentModels(ViewModel?.EquipmentSuiteContentModels);
                SetCanSwap(ViewModel == null ? false : ViewModel.CanSwap);
            }
        }

        /// <summary>
        /// The base start runs first, then the bindings, then the fixed localized texts for the
        /// title, the swap button and the back button.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteSwapPage.PageTitle;
            _swapButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteSwapPage.SwapSuite;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// Every subscription here goes into DataContextDisposables and captures value, so the
        /// handlers act on the model that was current when they were bound.
        /// </summary>
        private void SetBindingThis(ValiantEquipmentSuiteSwapPageModel value)
        {
            DataContextDisposables.Add(_suiteScrollRect.content.OnRectTransformDimensionsChangeAsObservable().Subscribe(_ =>
            {
                // Each content resize snaps back to the start and turns horizontal scrolling on
                // only when the content is wider than the viewport. For example, a 600-wide
                // viewport with 900-wide content scrolls, but 500-wide content does not.
                _suiteScrollRect.horizontalNormalizedPosition = 0.0f;
                var viewportWidth = _suiteScrollRect.viewport.rect.size.x;
                var contentWidth = _suiteScrollRect.content.rect.size.x;
                _suiteScrollRect.horizontal = contentWidth > viewportWidth;
                UpdateScrollArrow();
            }));

            DataContextDisposables.Add(_suiteScrollRect.OnValueChangedAsObservable().Subscribe(_ =>
            {
                UpdateScrollArrow();
            }));

            DataContextDisposables.Add(_suiteListView.ItemClicked.Subscribe<ValiantEquipmentSuiteSwapContentModel>(x =>
            {
                // Clicks on locked suites are ignored, so only unlocked slots reach value.Select.
                if (!x.IsLocked)
                {
                    value.Select(x.SlotId);
                }
            }));

            DataContextDisposables.Add(_swapButton.Click.Subscribe(() =>
            {
                // _onSwapButton is raised from the Fire callback after the async swap, so
                // AwaitSwapButton resolves only after that call has completed.
                value.SwapEquipmentSuiteAsync().Fire(_ =>
                {
                    _onSwapButton.OnNext(null);
                });
            }));
        }

        /// <summary>
        /// Stretches the horizontal gap of the two-column equipment grid so the row fills this
        /// page's width. For example, a width of 800, horizontal padding of 40 and cells 300 wide
        /// give a spacing of 800 − 40 − 600 = 160.
        /// </summary>
        private void OnRectTransformDimensionsChange()
        {
            var parentSize = GetComponent<RectTransform>().rect;

            var layout = _equipmentListView.GetComponent<GridLayoutGroup>();
            var horizontalPadding = layout.padding.horizontal;
            var cellSize = layout.cellSize;
            var space = layout.spacing;

            space.x = parentSize.width - horizontalPadding - cellSize.x * 2;

            layout.spacing = space;
        }

        private void UpdateScrollArrow()
        {
            // When scrolling is off the arrow alphas are left as they are. When it is on, the
            // previous arrow hides at scrollbar value 0 (the start) and the next arrow hides at 1
            // (the end).
            if (_suiteScrollRect.horizontal)
            {
                var scrollBar = _suiteScrollRect.horizontalScrollbar;
                _suitePrevGroup.alpha = scrollBar.value == 0.0f ? 0.0f : 1.0f;
                _suiteNextGroup.alpha = scrollBar.value == 1.0f ? 0.0f : 1.0f;
            }
        }

        private void SetValiant(DataModels.Valiant value)
        {
            // Loads the portrait prefab for value.ImageId through the asset manager without
            // awaiting it, and CancelOnDestroy stops the load if the page goes away.
            _heroContainer.SetDramaActorPrefabAsync(this.GetAssetManager(), value.ImageId, CancelOnDestroy).FireAndForget();
        }

        private void SetEquipmentContents(ValiantEquipmentContentModel[] value)
        {
            _equipmentListView.DataContext = value;
        }

        private void SetBeforeSuiteContentModel(ValiantEquipmentSuiteSwapContentModel value)
        {
            _sourceSuiteContent.DataContext = value;
        }

        private void SetAfterSuiteContentModel(ValiantEquipmentSuiteSwapContentModel value)
        {
            _destinationSuiteContent.DataContext = value;
        }

        private void SetEquipmentSuiteContentModels(ValiantEquipmentSuiteSwapContentModel[] value)
        {
            _suiteListView.DataContext = value;
        }

        private void SetCanSwap(bool value)
        {
            // Mirrors CanSwap; the handlers pass false when there is no view model.
            _swapButton.Interactable = value;
        }
        
        public Task AwaitSwapButton(CancellationToken ct)
        {
            // Wraps the swap signal as a Task through ToFirstTask, using the caller's cancellation
            // token.
            return _onSwapButton.ToFirstTask(ct);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // Bound straight to the return button's Click stream, so no model call is made before
            // this resolves.
            return _returnButton.Click.ToFirstTask(ct);
        }
    }
}
