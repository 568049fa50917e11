/*
 * Shows the filtered list of owned equipment, lets the player re-sort it or change the ability
 * filter, and reports either a back press or the tapped equipment together with the filter in
 * force. StartInternal sets fixed labels and then calls OnStart, which subscribes to data-context
 * and property-change events and applies any model that is already set. SetBindingThis wires the
 * buttons and list clicks for one model, and the sort and filter dialogs write their results back
 * into EquipmentFilteredInventoryPageModel. Callers await AwaitReturn or AwaitSelectEquipment, and
 * Dispose saves the scroll position into the model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using TaskNavigation;
using TaskNavigation.Behaviours;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Equipment
{
    [DataContextType(typeof(EquipmentFilteredInventoryPageModel))]
    public class EquipmentFilteredInventoryPage : PageViewBase<MainScene>, IDisposable, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser, ISortDialogUser
    {
        [SerializeField]
        private Text _titleText = null;

        [SerializeField]
        private CommonButton _sortButton = null;

        [SerializeField]
        private CommonButton _searchButton = null;

        [SerializeField]
        private ScrollRectManager _scrollManager;

        [SerializeField]
        private Text _contentListText = null;

        [SerializeField]
        private VirtualizingGridListView _contentListView = null;

        [SerializeField]
        private CommonButton _returnButton = null;
        
        System.Type IDataContextType.DataContextType => typeof(EquipmentFilteredInventoryPageModel);

        /// <summary>
        /// Casts DataContext on each read, so it is null when no context is set.
        /// </summary>
        public EquipmentFilteredInventoryPageModel ViewModel => (EquipmentFilteredInventoryPageModel)DataContext;

        /// <summary>
        /// Emits each tapped equipment paired with the model's Condition at the moment of the tap.
        /// As a plain Subject it keeps no past values, so a tap reaches only the observers
        /// subscribed at that time.
        /// </summary>
        ISubject<(DataModels.Equipment, AbilityFilterCondition)> _selected
            = new Subject<(DataModels.Equipment, AbilityFilterCondition)>();

        public EquipmentFilteredInventoryPage()
        {
        }

        private void OnStart()
        {
            // Rebinds the whole view whenever a new data context arrives. A null context leaves
            // the current controls as they are.
            this.DataContextChanged
                .Subscribe(_ =>
                {
                    if (ViewModel == null)
                    {
                        return;
                    }

                    this.SetBindingThis(ViewModel);
                    SetContentModels(ViewModel?.ContentModels);
                    SetViewPosition(ViewModel?.ViewPosition);
                    SetContentListText(ViewModel?.ContentListText);
                });

            // Refreshes only the control tied to the name of the changed property.
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(EquipmentFilteredInventoryPageModel.ContentModels):
                            SetContentModels(ViewModel?.ContentModels);
                            break;
                        // nameof(ViewPosition) yields the string "ViewPosition", so this case
                        // matches a change notification with that name and restores the scroll
                        // position from the model.
                        case nameof(ViewPosition):
                            SetViewPosition(ViewModel?.ViewPosition);
                            break;
                        // Filter and sort changes cause no direct view update in this handler.
                        case nameof(EquipmentFilteredInventoryPageModel.Condition):
                            break;
                        case nameof(EquipmentFilteredInventoryPageModel.CurrentSort):
                            break;
                        case nameof(EquipmentFilteredInventoryPageModel.ContentListText):
                            SetContentListText(ViewModel?.ContentListText);
                            break;
                        default:
                            break;
                    }
                });


            // Applies a context that was assigned before the subscriptions above existed, so the
            // first model is not missed.
            if (ViewModel != null)
            {
                this.SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetViewPosition(ViewModel?.ViewPosition);
                SetContentListText(ViewModel?.ContentListText);
            }
        }

        protected override void StartInternal()
        {
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.SearchResults;

            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
            _sortButton.Label = I2.Loc.ScriptLocalization.TermDefinition.SortEnhancer;

            this.OnStart();
        }
        /// <summary>
        /// Attaches the button and list handlers for one model and adds each subscription to
        /// DataContextDisposables. The handlers act on the captured value, not on whatever
        /// ViewModel is at click time.
        /// </summary>
        void SetBindingThis(EquipmentFilteredInventoryPageModel value)
        {


            _returnButton.Sound = SoundEffectNames.Cancel;

            _searchButton.IsVisible = true;

            DataContextDisposables.Add(
                _sortButton.Click
                    .Subscribe(() => ShowSortDialogAsync(value, NavigationToken).FireAndForget())
                );

            DataContextDisposables.Add(
                _contentListView.ItemClicked
                .Subscribe(x =>
                {
                    this.Play(SoundEffectNames.OkSmall, EnsembleMode.Interrupt);
                    // The clicked item must be an EquipmentContentModel, or the cast throws.
                    // Condition is read when the tap happens, so a filter set earlier through the
                    // search dialog is the one reported.
                    _selected.OnNext(
                        (((EquipmentContentModel)x.EventArgs.Item).Equipment, value.Condition));

                })
                );

            // Starts the filter dialog as a coroutine through TaskHelper and does not await its
            // task.
            DataContextDisposables.Add(
                _searchButton.Click
                    .Subscribe(() => TaskHelper.StartCoroutine(ShowFilterAbilitiesDialogIterator(value), null).FireAndForget())
                );
        }

        void SetContentModels(EquipmentContentModel[] value)
        {
            _contentListView.DataContext = value;
        }

        private void SetContentListText(string value)
        {
            _contentListText.text = value;
        }

        /// <summary>
        /// Opens the sort dialog for the equipment inventory location, seeded with the current
        /// sort. A null result leaves CurrentSort unchanged; any other result is assigned to the
        /// model.
        /// </summary>
        private Task ShowSortDialogAsync(EquipmentFilteredInventoryPageModel data, CancellationToken ct)
        {
            return this.ShowSortDialog(SortLocation.InventoryEquipment, data.CurrentSort, ct)
                .OnSuccess(result =>
                        {
                            if (result != null)
                            {
                                data.CurrentSort = result;
                            }
                        });
        }

        private void SetViewPosition(float? value)
        {
            _scrollManager.SetVerticalNormalizedPosition(value);
        }

        /// <summary>
        /// Read from the scroll manager at Dispose time, so the model can later restore it through
        /// SetViewPosition.
        /// </summary>
        private float? ViewPosition => _scrollManager.VerticalNormalizedPosition;

        /// <summary>
        /// Saves the current scroll position into the model. The next time this model is shown,
        /// OnStart's SetViewPosition returns the list to the same place. Nothing is saved when no
        /// model is bound.
        /// </summary>
        public void Dispose()
        {
            if (ViewModel != null)
            {
                ViewModel.ViewPosition = ViewPosition;
            }
        }

        public Task AwaitReturn(CancellationToken ct)
        {

            // Wraps the first click of the return button as a task tied to ct.
            return _returnButton.Click.ToFirstTask(ct);

        }

        public Task<(DataModels.Equipment, AbilityFilterCondition)> AwaitSelectEquipment(CancellationToken ct)
        {

            // Wraps the first equipment and condition pair pushed into _selected as a task tied to
            // ct.
            return _selected.ToFirstTask(ct);

        }

        /// <summary>
        /// Builds the filter dialog seeded with all abilities, with the condition's body part, and
        /// with the current ability codes only when the current condition is valid (null
        /// otherwise). It then yields the dialog task, so the coroutine resumes only after the
        /// dialog finishes.
        /// </summary>
        private IEnumerator ShowFilterAbilitiesDialogIterator(EquipmentFilteredInventoryPageModel value)
        {
            FilterAbilitiesDialogModel data = null;
            data = new FilterAbilitiesDialogModel(value.GetAllAbilities, value.Condition.IsValid ? value.Condition.AbilityCodes : null, value.Condition.SelectedBodyPart, true, true, I2.Loc.ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEquipment);

            var task = this.ShowFilterAbilitiesDialog(data);
            yield return task;
            var ac = task.Result;
            // Only a valid result replaces Condition and triggers Invalidate. An invalid result
            // keeps the previous filter and list.
            if (ac.IsValid) { value.Condition = ac; value.Invalidate(); }
        }
    }
}
