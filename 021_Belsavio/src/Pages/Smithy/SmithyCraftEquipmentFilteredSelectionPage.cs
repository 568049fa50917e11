/*
 * Shows a search-result list of equipment recipes bound to a
 * SmithyCraftEquipmentFilteredSelectionPageModel, and lets the player re-sort or re-filter it. The
 * model is applied once at start and again on each DataContext change, and after that the view
 * follows the model's property-change notifications by name. The sort and search buttons open
 * dialogs and write their results back into the model (CurrentSort, or Condition followed by
 * Update), so the list refreshes through those notifications rather than directly. Callers await
 * AwaitClick for the chosen recipe or AwaitReturn for the back button, and Dispose stores the
 * scroll position in the model so a later binding can restore it.
 */
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using System;
using Belsavio.Controls;
using System.Collections.Generic;
using Belsavio.DataModels;
using I2.Loc;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Dialog;
using System.Threading;
using System.Collections;

namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// The page never builds its model; it only reads one that is assigned as its DataContext,
    /// which must be a SmithyCraftEquipmentFilteredSelectionPageModel.
    /// </summary>
    [DataContextType(typeof(SmithyCraftEquipmentFilteredSelectionPageModel))]
    public class SmithyCraftEquipmentFilteredSelectionPage : PageViewBase<MainScene>, IDisposable, IComposite, IDataContextType, IDialogUser, ISortDialogUser
    {
        [SerializeField]
        UnityEngine.UI.Text _titleText;

        [SerializeField]
        CommonButton _sortButton;

        [SerializeField]
        CommonButton _searchButton;

        [SerializeField]
        ScrollRectManager _scrollManager;

        /// <summary>リスト上のテキスト</summary>
        [SerializeField]
        Text _contentListText;

        [SerializeField]
        VirtualizingGridListView _contentListView;

        [SerializeField]
        CommonButton _returnButton;

        #region DataContext
        
        Type IDataContextType.DataContextType
        {
            get { return typeof(SmithyCraftEquipmentFilteredSelectionPageModel); }
        }

        /// <summary>
        /// Saves the current scroll offset into the model, so that the next binding of the same
        /// model scrolls back to it through SetViewPosition. Nothing is saved when there is no
        /// DataContext.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (ViewModel != null)
                ViewModel.ViewPosition = ViewPosition;
        }

        public SmithyCraftEquipmentFilteredSelectionPageModel ViewModel
        {
            // The cast returns null for a null DataContext, but throws InvalidCastException if
            // DataContext holds any other type.
            get { return (SmithyCraftEquipmentFilteredSelectionPageModel)DataContext; }
        }

        #endregion

        protected override void StartInternal()
        {
            base.StartInternal();

            _titleText.text = ScriptLocalization.TermDefinition_Common.SearchResults;
            _sortButton.Label = ScriptLocalization.TermDefinition_Common.Sort;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

            // OnStart runs after the labels are set and binds the model if one is already present.
            OnStart();

            _returnButton.Sound = SoundEffectNames.Cancel;
        }

        void OnStart()
        {
            // Reapplies every view part for each new model; a DataContext cleared to null leaves
            // the previous view as it is.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                // DataContext更新時にセット
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetViewPosition(ViewModel?.ViewPosition);
                SetContentListText(ViewModel?.ContentListText);
            });

            // Property names are matched as plain strings, so renaming a model property silently
            // stops that update.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // 監視対象にプロパティが変更された時の通知
                switch (value.EventArgs.PropertyName)
                {
                    case "ContentModels":
                        SetContentModels(ViewModel?.ContentModels);
                        break;
                    case "CurrentSort":
                        break;
                    case "ViewPosition":
                        SetViewPosition(ViewModel?.ViewPosition);
                        break;
                    case "ContentListText":
                        SetContentListText(ViewModel?.ContentListText);
                        break;
                }
            });

            // Covers a model assigned before OnStart subscribed, since the handler above reacts
            // only to later changes.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetViewPosition(ViewModel?.ViewPosition);
                SetContentListText(ViewModel?.ContentListText);
            }
        }

        /// <summary>
        /// Both click subscriptions go into DataContextDisposables, so they can be released
        /// together with the data context they capture in value.
        /// </summary>
        void SetBindingThis(SmithyCraftEquipmentFilteredSelectionPageModel value)
        {
            // ソートダイアログ表示
            DataContextDisposables.Add(_sortButton.Click.Subscribe(() =>
                ShowSortDialogIterator(value).FireAndForget()));

            // フィルタダイアログ表示
            DataContextDisposables.Add(_searchButton.Click.Subscribe(() =>
                ShowFilterAbilitiesDialogIterator(value).StartCoroutine().FireAndForget()));
        }

        void SetContentModels(SmithyCraftEquipmentSelectionContentModel[] value)
        {
            // A null array is passed to the list view unchanged.
            _contentListView.DataContext = value;
        }

        void SetContentListText(string value)
        {
            _contentListText.text = value;
        }

        void SetViewPosition(float? value)
        {
            ViewPosition = value;
        }

        /// <summary>
        /// Reads and writes go straight to the scroll manager; a null value is forwarded as is.
        /// </summary>
        float? ViewPosition
        {
            get { return _scrollManager.VerticalNormalizedPosition; }
            set { _scrollManager.SetVerticalNormalizedPosition(value); }
        }

        /// <summary>
        /// Opens the sort dialog with the model's current sort preselected. A null result leaves
        /// CurrentSort unchanged, and a non-null one is written to the model, which then drives any
        /// list refresh.
        /// </summary>
        Task ShowSortDialogIterator(SmithyCraftEquipmentFilteredSelectionPageModel value)
        {
            return this.ShowSortDialog(
                SortLocation.SmithyCraftEquipment,
                value.CurrentSort,
                this.GetNavigationToken())
                .OnSuccess(result =>
            {
                if (result != null)
                {
                    value.CurrentSort = result;
                }
            });
        }

        /// <summary>
        /// Completes on the first item click after the call, casting the clicked item to
        /// SmithyCraftEquipmentSelectionContentModel and returning its Info.Recipe. Cancelling ct
        /// ends the wait.
        /// </summary>
        public Task<EquipmentRecipeMaster> AwaitClick(CancellationToken ct)
        {
            return _contentListView.ItemClicked.ToFirstTask(ct)
                .OnSuccess(x => ((SmithyCraftEquipmentSelectionContentModel)x.EventArgs.Item).Info.Recipe);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Earlier ability codes are passed only while the current Condition is valid; otherwise
        /// null is passed, along with the condition's selected body part.
        /// </summary>
        IEnumerator ShowFilterAbilitiesDialogIterator(SmithyCraftEquipmentFilteredSelectionPageModel value)
        {
            // This page passes the condition's body part so the dialog can narrow its abilities.
            var template = new FilterAbilitiesDialogModel(value.GetAllAbilities, value.Condition.IsValid ? value.Condition.AbilityCodes : null, value.Condition.SelectedBodyPart, true, true, ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEquipment);

            var t = this.ShowFilterAbilitiesDialog(template, NavigationToken);
            // Yields until the dialog task finishes, so reading t.Result below does not block.
            yield return t.AsCoroutine();

            var result = t.Result;

            // When the result is invalid, the existing Condition is kept and no new search runs.
            if (result.IsValid)
            {
                value.Condition = result;

                // 装備品を検索する
                value.Update();
            }
        }
    }
}
