/*
 * Shows the equipment items of one series in a virtualized grid, with a sort button and a return
 * button. The series name and the grid follow the page model. They are pushed once at start, again
 * whenever the DataContext is replaced, and again when the model reports a change to SeriesName or
 * ContentModels. Callers await AwaitReturn or AwaitEquipmentRecipeClick to learn how the user
 * leaves. The sort button only writes the chosen order back into the model and completes no task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables;
using GeneratedCommon.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Smithy
{
    [DataContextType(typeof(SmithyCraftEquipmentSeriesItemSelectionPageModel))]
    public class SmithyCraftEquipmentSeriesItemSelectionPage : PageViewBase<MainScene>, IDataContextType, IDialogUser, ISortDialogUser
    {
        [SerializeField]
        private Text _textSeriesName = null;
        [SerializeField]
        private VirtualizingGridListView _virtualizingGridListViewContentModels = null;
        [SerializeField]
        private CommonButton _sortButton = null;
        [SerializeField]
        private CommonButton _returnButton = null;
        System.Type IDataContextType.DataContextType => typeof(SmithyCraftEquipmentSeriesItemSelectionPageModel);
        public SmithyCraftEquipmentSeriesItemSelectionPageModel ViewModel => (SmithyCraftEquipmentSeriesItemSelectionPageModel)DataContext;

        /// <summary>
        /// Both subscriptions are made before the initial push, so later DataContext swaps and
        /// property changes are caught. The trailing block covers a model that was assigned before
        /// start.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                _textSeriesName.text = ViewModel?.SeriesName;
                _virtualizingGridListViewContentModels.DataContext = ViewModel?.ContentModels;
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Only these two property names are handled, and changes to any other model
                // property are ignored here.
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(SmithyCraftEquipmentSeriesItemSelectionPageModel.SeriesName):
                        _textSeriesName.text = ViewModel?.SeriesName;
                        break;
                    case nameof(SmithyCraftEquipmentSeriesItemSelectionPageModel.ContentModels):
                        _virtualizingGridListViewContentModels.DataContext = ViewModel?.ContentModels;
                        break;
                }
            });

            if (ViewModel == null) return;
            SetBindingThis(ViewModel);
            _textSeriesName.text = ViewModel?.SeriesName;
            _virtualizingGridListViewContentModels.DataContext = ViewModel?.ContentModels;
        }

        protected override void StartInternal()
        {
            OnStart();
            _sortButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Sort;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// Adds the sort-button handler to DataContextDisposables, which ties its lifetime to the
        /// current model. The dialog opens with the model's current sort and the page's navigation
        /// token.
        /// </summary>
        private void SetBindingThis(SmithyCraftEquipmentSeriesItemSelectionPageModel value)
        {
            DataContextDisposables.Add(_sortButton.Click.Subscribe(_ =>
            {
                this.ShowSortDialog(SortLocation.SmithyCraftEquipmnetSeriesItem, value.CurrentSort, this.GetNavigationToken())
                    .OnSuccess(sort =>
                    {
                        // A null result from the dialog leaves CurrentSort as it was.
                        if (sort != null)
                        {
                            value.CurrentSort = sort;
                        }
                    })
                    .FireAndForget();
            }));
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is assigned when waiting begins, before the click completes the
            // task.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Completes on the first grid item click and returns that item's recipe. Each item is cast
        /// to SmithyCraftEquipmentSelectionContentModel, so the grid must hold only that type.
        /// </summary>
        public Task<EquipmentRecipeMaster> AwaitEquipmentRecipeClick(CancellationToken ct) 
            => _virtualizingGridListViewContentModels.ItemClicked
                .ToFirstTask(ct)
                .OnSuccess(x => ((SmithyCraftEquipmentSelectionContentModel)x.EventArgs.Item).Info.Recipe);
    }
}
