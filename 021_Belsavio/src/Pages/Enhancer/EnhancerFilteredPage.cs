/*
 * A Unity page that lists the enhancers matching an ability search, with sort and search buttons
 * and a scroll position kept in the page model. When a data context arrives, the page binds its
 * buttons and list clicks to the model and pushes the model's enhancers and scroll position into
 * the view. Later Enhancers and ViewPosition notifications refresh those parts. A clicked
 * thumbnail is sent through a subject paired with the model's current condition, and navigation
 * code waits for that or for the return button through the Await methods. The search and sort
 * dialogs write their results back into the model's Condition and CurrentSort.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using GeneratedCommon.Tasks;
using I2.Loc;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables;
using UnityEngine;

namespace Belsavio.Pages.Enhancer
{
    [DataContextType(typeof(EnhancerFilteredPageModel))]
    public class EnhancerFilteredPage : PageViewBase<MainScene>,
        ISortDialogUser, IDataContextType, IDisposable, ResourceModel.IAudioConsumer
    {
        /// <summary>
        /// Feeds AwaitEnhancerClick. Each value pairs the clicked enhancer with the condition the
        /// model held at the moment of the click.
        /// </summary>
        private readonly ISubject<(Belsavio.DataModels.Enhancer enhancer, AbilityFilterCondition condition)> _selected =
            new Subject<(Belsavio.DataModels.Enhancer enhancer, AbilityFilterCondition condition)>();

        [SerializeField]
        private UnityEngine.UI.Text _titleText;
        [SerializeField]
        private CommonButton _sortButton;
        [SerializeField]
        private ScrollRectManager _scrollManager;
        [SerializeField]
        private UnityEngine.UI.Text _contentListText;
        [SerializeField]
        private VirtualizingGridListView _contentListView;
        [SerializeField]
        private CommonButton _returnButton;
        [SerializeField]
        private CommonButton _searchButton;

        /// <summary>
        /// Reports the same model type as the DataContextType attribute on the class.
        /// </summary>
        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(EnhancerFilteredPageModel);
            }
        }
        public EnhancerFilteredPageModel ViewModel
        {
            get
            {
                return (EnhancerFilteredPageModel)DataContext;
            }
        }

        /// <summary>
        /// Binding runs on every data context change, and once more immediately for a context that
        /// is already present when the page starts.
        /// </summary>
        void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel != null)
                {
                    this.SetBindingThis(ViewModel);
                    this.SetEnhancers(this.ViewModel?.Enhancers);
                    this.SetViewPosition(this.ViewModel?.ViewPosition);
                }
            });
            this.SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case "Enhancers":
                            this.SetEnhancers(this.ViewModel?.Enhancers);
                            break;
                        // A Condition change causes no view update here.
                        case "Condition":
                            break;
                        case "ViewPosition":
                            this.SetViewPosition(this.ViewModel?.ViewPosition);
                            break;
                    }
                });
            if (ViewModel != null)
            {
                this.SetBindingThis(ViewModel);
                this.SetEnhancers(this.ViewModel?.Enhancers);
                this.SetViewPosition(this.ViewModel?.ViewPosition);
            }
        }

        /// <summary>
        /// The localised labels are set once at start, before OnStart wires up the data context.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();
            _titleText.text = ScriptLocalization.TermDefinition_Common.SearchResults;
            _sortButton.Label = ScriptLocalization.TermDefinition_Common.Sort;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
            OnStart();
        }

        /// <summary>
        /// Each call adds three subscriptions to DataContextDisposables, which tie them to the
        /// current data context.
        /// </summary>
        void SetBindingThis(EnhancerFilteredPageModel value)
        {
            DataContextDisposables.Add(_sortButton.Click
                .Subscribe(() => ShowSortDialogIterator(value).FireAndForget()));
            DataContextDisposables.Add(_searchButton.Click
                .Subscribe(() => TaskHelper.StartCoroutine(ShowFilterAbilitiesDialogIterator(value), null).FireAndForget()));
            DataContextDisposables.Add(this._contentListView.ItemClicked
                .Subscribe(
                x =>
                    {
                        this.Play(SoundEffectNames.OkSmall);
                        // The clicked item is cast to EnhancerThumbnailContentModel, so the list
                        // must hold only that type or the cast throws.
                        this._selected.OnNext(
                            (((EnhancerThumbnailContentModel)x.EventArgs.Item).Enhancer, value.Condition));
                    }));
        }

        /// <summary>
        /// Stores the current scroll position back into the model, so SetViewPosition can restore
        /// it when the model is bound again.
        /// </summary>
        public void Dispose()
        {
            if (ViewModel != null)
            {
                this.ViewModel.ViewPosition = this.ViewPosition;
            }
        }

        /// <summary>
        /// A null or empty array shows the no-enhancer message and a non-empty one clears it. The
        /// list then receives a new array made by ToArray.
        /// </summary>
        void SetEnhancers(EnhancerThumbnailContentModel[] value)
        {
            _contentListText.text = value.EmptyIfNull().Any()
                ? string.Empty
                : ScriptLocalization.TermDefinition.NoEnhancer;
            _contentListView.DataContext = value.ToArray();
        }

        void SetViewPosition(float? value)
        {
            this.ViewPosition = value;
        }

        /// <summary>
        /// Reads and writes the scroll manager's vertical normalised position; a null value is
        /// handed to SetVerticalNormalizedPosition unchanged.
        /// </summary>
        float? ViewPosition
        {
            get { return _scrollManager.VerticalNormalizedPosition; }
            set { _scrollManager.SetVerticalNormalizedPosition(value); }
        }

        /// <summary>
        /// Sets the return button's sound to cancel, then builds a task from the button's first
        /// Click with the given token.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return TaskRxInterop.ToFirstTask(_returnButton.Click, ct, false);
        }

        /// <summary>
        /// Completes with the first value pushed to _selected while the task is pending.
        /// </summary>
        public Task<(Belsavio.DataModels.Enhancer enhancer, AbilityFilterCondition condition)> AwaitEnhancerClick(CancellationToken ct)
        {
            return
                TaskRxInterop.ToFirstTask(_selected, ct, false);
        }

        /// <summary>
        /// Seeds the dialog with the current ability codes only when the condition is valid. A task
        /// that did not run to completion, or an invalid result, leaves Condition unchanged.
        /// </summary>
        private System.Collections.IEnumerator ShowFilterAbilitiesDialogIterator(EnhancerFilteredPageModel value)
        {
            var invmode = new FilterAbilitiesDialogModel(value.GetAllAbilities, value.Condition.IsValid ? value.Condition.AbilityCodes : null, DataModels.BodyPart.Any, false, false, I2.Loc.ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEnhancer);
            var filterTask = this.ShowFilterAbilitiesDialog(invmode);
            yield return filterTask.AsCoroutine();
            if (filterTask.Status != TaskStatus.RanToCompletion || !filterTask.Result.IsValid)
            {
                yield break;
            }
            // Assigning Condition hands the new search to the model.
            value.Condition = filterTask.Result;
        }

        /// <summary>
        /// The result is applied in the OnSuccess callback only when it is non-null; a null result
        /// keeps the current sort.
        /// </summary>
        Task ShowSortDialogIterator(EnhancerFilteredPageModel pageModel)
        {
            return
                this.ShowSortDialog(SortLocation.InventoryEnhancer, pageModel.CurrentSort, this.GetNavigationToken())
                    .OnSuccess(result =>
                    {
                        if (result != null)
                        {
                            pageModel.CurrentSort = result;
                        }
                    });
        }
    }
}
