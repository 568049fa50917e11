// Smithy/SmithyEquipmentEvolutionFilteredSelectionPage.cs

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using ObservableExt = System.Reactive.Linq.Observable;

namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// Page that lists equipment recipes for evolution, shows a not-found message when the list is
    /// empty, lets the user re-sort or re-filter through dialogs, and exposes tasks that complete
    /// on the return button or on a picked item.
    /// </summary>
    [DataContextType(typeof(SmithyEquipmentEvolutionFilteredSelectionPageModel))]
    public class SmithyEquipmentEvolutionFilteredSelectionPage :
        PageViewBase<MainScene>,
        IDisposable,
        IComposite,
        IDataContextType,
        IDialogUser,
        IHelpDialogUser,
        ISortDialogUser
    {
        #region editorfield

        [SerializeField] Text _titleText = null;
        [SerializeField] CommonButton _sortButton = null;
        [SerializeField] CommonButton _searchButton = null;
        [SerializeField] ScrollRectManager _scrollManager = null;
        [SerializeField] Text _contentListText = null;
        [SerializeField] VirtualizingGridListView _contentListView = null;
        [SerializeField] CommonButton _returnButton = null;

        #endregion editorfield

        //------ <<DataContextProcess Generated>> ------
        public SmithyEquipmentEvolutionFilteredSelectionPageModel ViewModel { get { return (SmithyEquipmentEvolutionFilteredSelectionPageModel)((AsyncFrameworkElement)this).DataContext; } }
        Type IDataContextType.DataContextType { get { return typeof(SmithyEquipmentEvolutionFilteredSelectionPageModel); } }

        /// <summary>
        /// Copies the current scroll position back into the ViewModel so that a later
        /// SetViewPosition can restore it when this model is bound again.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (ViewModel != null)
                ViewModel.ViewPosition = ViewPosition;
        }

        void OnStart()
        {
            // Each data context change rebinds the buttons and pushes the new model's list and
            // scroll position into the view.
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;

                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetViewPosition(ViewModel?.ViewPosition);
            });

            // Only ContentModels and ViewPosition changes are handled; any other property name
            // falls through the switch and is ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch(value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.ContentModels):
                        SetContentModels(ViewModel?.ContentModels);
                        break;
                    case nameof(ViewModel.ViewPosition):
                        SetViewPosition(ViewModel?.ViewPosition);
                        break;

                }
            });

            // for test use
            if (ViewModel != null)
            {
                // Applies a ViewModel that is already set when OnStart runs, using the same three
                // steps as the DataContextChanged handler.
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetViewPosition(ViewModel?.ViewPosition);
            }
        }

        #region overrideevents

protected override void StartInternal()
        {
            // super
            base.StartInternal();
            // The subscriptions are made before the labels are set, so both happen once per start.
            OnStart();

            // localize
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentEvolution;
            _sortButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Sort;

            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
            _returnButton.Sound = SoundEffectNames.Cancel;
        }

        #endregion overrideevents

void SetBindingThis(SmithyEquipmentEvolutionFilteredSelectionPageModel value)
        {
            // The button subscriptions go into DataContextDisposables so they belong to the
            // current model; the sort task is not awaited here.
            DataContextDisposables.Add(_sortButton.Click.Subscribe(() => ShowSortDialogIterator(value).FireAndForget()));
            // The filter dialog is written as an iterator, so it is started as a coroutine and its
            // task is not awaited.
            DataContextDisposables.Add(_searchButton.Click.Subscribe(()=>TaskHelper.StartCoroutine(ShowFilterAbilitiesDialogIterator(value), null).FireAndForget()));
        }

        void SetContentModels(SmithyCraftEquipmentSelectionContentModel[] value)
        {
            // A null or empty array shows the not-found text; one or more items, for example
            // three, clears it.
            _contentListText.text = value.EmptyIfNull().Any()
                ? string.Empty
                : I2.Loc.ScriptLocalization.TermDefinition_Common.EquipmentSearchResultNotFound;
            // The list view gets the array as given, including null.
            _contentListView.DataContext = value;
        }

        void SetViewPosition(float? value)
        {
            // The nullable position is passed through unchanged, so a model with no stored
            // position also reaches the scroll manager.
            _scrollManager.SetVerticalNormalizedPosition(value);
        }

        /// <summary>
        /// Read from the scroll manager at dispose time and stored on the ViewModel.
        /// </summary>
        public float ViewPosition => _scrollManager.VerticalNormalizedPosition;

        Task ShowSortDialogIterator(SmithyEquipmentEvolutionFilteredSelectionPageModel value)
        {
            return this.ShowSortDialog(SortLocation.SmithyEquipmentEvolution, value.CurrentSort, NavigationToken)
                .OnSuccess(result =>
                {
                    // A null result leaves CurrentSort as it was.
                    if (result == null)
                        return;

                    value.CurrentSort = result;
                });
        }

        IEnumerator ShowFilterAbilitiesDialogIterator(SmithyEquipmentEvolutionFilteredSelectionPageModel value)
        {
            // The dialog is seeded with the current condition so it opens on the active
            // filter.
            var model = new FilterAbilitiesDialogModel(value.GetAllAbilities, value.Condition.IsValid ? value.Condition.AbilityCodes : null, value.Condition.SelectedBodyPart, true, true, ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEquipment);
            // The page waits on the dialog task, converted to a coroutine, before reading its
            // outcome.
            var task = this.ShowFilterAbilitiesDialog(model, NavigationToken);
            yield return task.AsCoroutine();

            // A cancelled dialog ends quietly, a faulted one rethrows its exception, and a task
            // that is somehow still not complete is treated as an error.
            if (task.IsCanceled)
                yield break;
            if (task.IsFaulted)
                throw task.Exception;
            if (task.IsCompleted == false)
                throw new InvalidOperationException();

            // An invalid result keeps the previous Condition, so the list is not reloaded.
            if (!task.Result.IsValid)
                yield break;
            // The new condition is stored first and then Invalidate is called, so the refresh uses
            // the chosen filter.
            value.Condition = task.Result;
            value.Invalidate();
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // Completes on the first return click, or is cancelled through ct.
            return _returnButton.Click.ToFirstTask(ct);
        }

        public Task<EquipmentRecipeMaster> AwaitEquipmentClick(CancellationToken ct)
        {
            // Each clicked item is cast to SmithyCraftEquipmentSelectionContentModel, the element
            // type SetContentModels binds, and only its recipe is returned.
            return _contentListView.ItemClicked.ToFirstTask(ct)
                .OnSuccess(x => ((SmithyCraftEquipmentSelectionContentModel)x.EventArgs.Item).Info.Recipe);
        }
    }
}
