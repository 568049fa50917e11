/*
 * Shows the available enhancers in a virtualizing grid, with a sort button, a restored scroll
 * position and a return button. Data from EnhancerInventoryViewModel arrives through SetData on
 * binding and through SourcePropertyChanged afterwards. A sort chosen in the sort dialog is stored
 * in the view's CurrentSort, and OnPropertyChanged copies it into the view model, whose setter
 * rebuilds the list. Callers wait on AwaitReturn or AwaitEnhancerClick to learn what the user did.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Enhancer
{
    /// #addtogroup Pages.Enhancer
    /// @{
    [DataContextType(typeof(EnhancerInventoryViewModel))]
    public class EnhancerInventoryView : CommonView, IDataContextType, IComposite, ResourceModel.IAudioConsumer, Controls.ISortDialogUser
    {
        [SerializeField] private Text _titleText;

        [SerializeField] private CommonButton _sortButton;

        [SerializeField] private ScrollRectManager _scrollManager;

        [SerializeField] private Text _contentListText;

        [SerializeField] private VirtualizingGridListView _contentListView;

        [SerializeField] private CommonButton _returnButton;

        /// <summary>
        /// The view's own copy of the sort, kept in step with the view model in both directions.
        /// </summary>
        DataModels.ItemSort _currentSort;

        Type IDataContextType.DataContextType
        {
            get { return typeof (EnhancerInventoryViewModel); }
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = ScriptLocalization.TermDefinition.Enhancer;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// Runs on every SetData. The subscription goes into DataContextDisposables, so it belongs
        /// to the current data context. The lambda reads data.CurrentSort at click time, so the
        /// dialog opens on the latest sort.
        /// </summary>
        private void OnDataInitialized(EnhancerInventoryViewModel data)
        {
            _sortButton.Label = ScriptLocalization.TermDefinition.SortEnhancer;
            DataContextDisposables.Add(_sortButton.Click.Subscribe(_ =>
                ShowSortDialogIterator(data.CurrentSort).FireAndForget()));
        }

        /// <summary>
        /// A null result, such as a dismissed dialog, leaves the sort unchanged. Otherwise the
        /// result is assigned through the CurrentSort setter.
        /// </summary>
        private Task ShowSortDialogIterator(DataModels.ItemSort currentSort)
        {
            return this.ShowSortDialog(Controls.SortLocation.InventoryEnhancer, currentSort, this.GetNavigationToken()).OnSuccess(result => {
                if (result != null) {
                    CurrentSort = result;
                }
            });
        }


        [BindingProperty("CurrentSort")]
        public DataModels.ItemSort CurrentSort
        {
            get { return _currentSort; }
            // Assigned through SetProperty. The OnPropertyChanged override copies a changed
            // CurrentSort to the view model.
            set { SetProperty(ref _currentSort, value); }
        }

        [BindingProperty("Enhancers")]
        public IEnumerable<EnhancerThumbnailContentModel> Enhancers
        {
            // A null sequence is treated as empty. An empty list shows the no-enhancer text, and a
            // non-empty one clears that text.
            set
            {
                _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition.NoEnhancer;
                _contentListView.ItemsSource = value.EmptyIfNull().ToArray();
            }
        }

        [BindingProperty("ViewPosition")]
        public float? ViewPosition
        {
            get { return _scrollManager.VerticalNormalizedPosition; }
            set { _scrollManager.SetVerticalNormalizedPosition(value); }
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Completes with the enhancer of the first grid item clicked and plays the small OK sound
        /// for it. The cast depends on the items being the EnhancerThumbnailContentModel values set
        /// through Enhancers.
        /// </summary>
        public Task<DataModels.Enhancer> AwaitEnhancerClick(CancellationToken ct)
        {
            return _contentListView.ItemClicked.Select(x => {
                    this.Play(SoundEffectNames.OkSmall);
                    return ((EnhancerThumbnailContentModel) x.EventArgs.Item).Enhancer;
            }).ToFirstTask(ct);
        }

        new public EnhancerInventoryViewModel ViewModel
        {
            get { return (EnhancerInventoryViewModel) DataContext; }
        }

        /// <summary>
        /// Skips a null source and a destroyed view. A source of the wrong type throws. The base
        /// binding is set before values are copied and the sort button is wired.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null) {
                return;
            }

            EnhancerInventoryViewModel data = source as EnhancerInventoryViewModel;
            if (data == null) {
                throw new System.InvalidCastException(source.GetType() + " can't cast " + typeof(EnhancerInventoryViewModel));
            }
            base.SetData(source);
            SetData(data);
        }

        /// <summary>
        /// Pushes sort, list and scroll position into the UI, then wires the sort button for this
        /// data context.
        /// </summary>
        private void SetData(EnhancerInventoryViewModel data)
        {
            CurrentSort = data.CurrentSort;
            Enhancers = data.Enhancers;
            ViewPosition = data.ViewPosition;
            OnDataInitialized(data);
        }

        /// <summary>
        /// Copies only CurrentSort back to the view model. That setter stores the sort on the group
        /// model and rebuilds the list.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            EnhancerInventoryViewModel viewModel = DataContext as EnhancerInventoryViewModel;
            if (viewModel == null) {
                return;
            }
            if (e.PropertyName == "CurrentSort") {
                viewModel.CurrentSort = CurrentSort;
            }
        }

        /// <summary>
        /// Maps the view model's change notifications for CurrentSort, Enhancers and ViewPosition
        /// onto the matching setters.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            EnhancerInventoryViewModel viewModel = DataContext as EnhancerInventoryViewModel;
            if (viewModel == null) {
                return;
            }
            if (e.PropertyName == "CurrentSort") {
                CurrentSort = viewModel.CurrentSort;
            }
            if (e.PropertyName == "Enhancers") {
                Enhancers = viewModel.Enhancers;
            }
            if (e.PropertyName == "ViewPosition") {
                ViewPosition = viewModel.ViewPosition;
            }
        }
    }
    /// @}
}
