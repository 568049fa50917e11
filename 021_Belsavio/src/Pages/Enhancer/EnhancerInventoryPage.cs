/*
 * A Unity page that lists the enhancers in the inventory, with sort and search buttons and a
 * scroll position kept in the page model. Data context changes and Enhancers or ViewPosition
 * notifications push data into the list and scroll view. Unlike the filtered page, a confirmed
 * ability search is emitted through a subject for AwaitSearch instead of being stored in the
 * model. Item clicks are turned into an enhancer only inside AwaitEnhancerClick. Sort dialog
 * results are written to the model's CurrentSort, and Dispose hands the scroll position back to
 * the model.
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
    [DataContextType(typeof(EnhancerInventoryPageModel))]
    public class EnhancerInventoryPage : PageViewBase<MainScene>,
        ISortDialogUser, IDataContextType, IDisposable, ResourceModel.IAudioConsumer
    {
        /// <summary>
        /// Emits each valid search condition from the filter dialog. AwaitSearch completes with the
        /// first one emitted while it is pending.
        /// </summary>
        private readonly ISubject<AbilityFilterCondition> _search = new Subject<AbilityFilterCondition>();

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

        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(EnhancerInventoryPageModel);
            }
        }

        public EnhancerInventoryPageModel ViewModel
        {
            get
            {
                return (EnhancerInventoryPageModel)DataContext;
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

        protected override void StartInternal()
        {
            base.StartInternal();
            _titleText.text = ScriptLocalization.TermDefinition.Enhancer;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
            _sortButton.Label = ScriptLocalization.TermDefinition.SortEnhancer;
            OnStart();
        }

        /// <summary>
        /// Only the sort and search buttons are bound here. List clicks are observed only through
        /// AwaitEnhancerClick.
        /// </summary>
        void SetBindingThis(EnhancerInventoryPageModel value)
        {
            DataContextDisposables.Add(_sortButton.Click
                .Subscribe(() => ShowSortDialogIterator(value).FireAndForget()));
            DataContextDisposables.Add(_searchButton.Click
                .Subscribe(() => TaskHelper.StartCoroutine(ShowFilterAbilitiesDialogIterator(value), null).FireAndForget()));
        }

        public float? ViewPosition
        {
            get { return this._scrollManager.VerticalNormalizedPosition; }
            set { this._scrollManager.SetVerticalNormalizedPosition(value); }
        }

        private void SetViewPosition(float? value)
        {
            this.ViewPosition = value;
        }

        /// <summary>
        /// A null or empty array shows the no-enhancer message. The list gets the same array
        /// reference, including null.
        /// </summary>
        void SetEnhancers(EnhancerThumbnailContentModel[] value)
        {
            _contentListText.text = value.EmptyIfNull().Any()
                                        ? string.Empty
                                        : ScriptLocalization.TermDefinition.NoEnhancer;
            this._contentListView.DataContext = value;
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

        public Task<AbilityFilterCondition> AwaitSearch(CancellationToken ct)
        {
            return
                TaskRxInterop.ToFirstTask(_search, ct, false);
        }

        /// <summary>
        /// The sound plays inside the projection, so it plays from here only for a click that
        /// reaches a pending task.
        /// </summary>
        public Task<Belsavio.DataModels.Enhancer> AwaitEnhancerClick(CancellationToken ct)
        {
            return
                TaskRxInterop.ToFirstTask(
                    _contentListView.ItemClicked
                                    .Select(
                                        x =>
                                            {
                                                this.Play(SoundEffectNames.OkSmall);
                                                // The clicked item is cast to
                                                // EnhancerThumbnailContentModel, so the list must
                                                // hold only that type or the cast throws.
                                                return ((EnhancerThumbnailContentModel)x.EventArgs.Item).Enhancer;
                                            }),
                    ct,
                    false);
        }

        /// <summary>
        /// Passes the scroll position to the model through SetViewPosition, so it can be restored
        /// when the page is bound again.
        /// </summary>
        public void Dispose()
        {
            if (ViewModel != null)
            {
                this.ViewModel.SetViewPosition(this.ViewPosition);
            }
        }

        /// <summary>
        /// Seeds the dialog with the current ability codes only when the condition is valid. A task
        /// that did not run to completion, or an invalid result, emits nothing.
        /// </summary>
        private System.Collections.IEnumerator ShowFilterAbilitiesDialogIterator(EnhancerInventoryPageModel value)
        {
            var invmode = new FilterAbilitiesDialogModel(value.GetAllAbilities, value.Condition.IsValid ? value.Condition.AbilityCodes : null, DataModels.BodyPart.Any, false, false, I2.Loc.ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEnhancer);
            var filterTask = this.ShowFilterAbilitiesDialog(invmode);
            yield return filterTask.AsCoroutine();
            if (filterTask.Status != TaskStatus.RanToCompletion || !filterTask.Result.IsValid)
            {
                yield break;
            }
            this._search.OnNext(filterTask.Result);
        }

        /// <summary>
        /// The result is applied in the OnSuccess callback only when it is non-null; a null result
        /// keeps the current sort.
        /// </summary>
        Task ShowSortDialogIterator(EnhancerInventoryPageModel pageModel)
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
