/*
 * Shows a filtered equipment list for picking one piece, with re-sort and ability-filter dialogs,
 * and reports either a back press or the tapped equipment alone. StartInternal sets fixed labels
 * before OnStart subscribes to context and property changes and applies any model already present.
 * SetBindingThis registers the per-model handlers. The list, count text, sort, part and filter
 * condition come from EquipmentFilteredSelectionPageModel, which the dialogs update. Callers await
 * AwaitReturn or AwaitSelected, and Dispose copies the scroll position back into the model for the
 * next visit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive.Subjects;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.RtsClient;
using GeneratedCommon.Tasks;
using GraphTool;
using I2.Loc;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Audio;
using WelneLio.Inventories;
using WelneLio.UI;
using WelneLio.UI.Controls;
using TaskInteraction;
using TaskNavigation;
using TaskNavigation.Behaviours;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Equipment
{
    [DataContextType(typeof(EquipmentFilteredSelectionPageModel))]
    public class EquipmentFilteredSelectionPage : PageViewBase<MainScene>, IDisposable, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser, ISortDialogUser
    {
        [SerializeField]
        private Text _titleText = null;

        [SerializeField]
        private CommonButton _sortButton = null;

        [SerializeField]
        private CommonButton _searchButton = null;

        [SerializeField]
        private ScrollRectManager _scrollRectManager;

        [SerializeField]
        private Text _contentListText = null;

        [SerializeField]
        private VirtualizingGridListView _contentListView = null;

        [SerializeField]
        private CommonButton _returnButton = null;

        System.Type IDataContextType.DataContextType => typeof(EquipmentFilteredSelectionPageModel);

        /// <summary>
        /// Null when no context is set. The handlers below guard against that with ?. or an
        /// explicit null check.
        /// </summary>
        public EquipmentFilteredSelectionPageModel ViewModel => (EquipmentFilteredSelectionPageModel)DataContext;

        /// <summary>
        /// Carries only the tapped equipment. As a plain Subject it holds no past values, so a tap
        /// reaches only the observers subscribed at that moment.
        /// </summary>
        ISubject<DataModels.Equipment> _selected = new Subject<DataModels.Equipment>();

        public EquipmentFilteredSelectionPage()
        {
        }

        private void OnStart()
        {
            // Each new non-null context triggers a full rebind of the handlers, list, scroll
            // position and count text.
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

            // Maps the name of the changed property to the one control it affects.
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(EquipmentFilteredSelectionPageModel.ContentModels):
                            SetContentModels(ViewModel?.ContentModels);
                            break;
                        // Matches the change name "ViewPosition", which is the same string as this
                        // page's own property name, and restores the scroll position from the
                        // model.
                        case nameof(ViewPosition):
                            SetViewPosition(ViewModel?.ViewPosition);
                            break;
                        // A change of Part, CurrentSort or any other property causes no view
                        // update here.
                        case nameof(EquipmentFilteredSelectionPageModel.Part):
                            break;
                        case nameof(EquipmentFilteredSelectionPageModel.ContentListText):
                            SetContentListText(ViewModel?.ContentListText);
                            break;
                        case nameof(EquipmentFilteredSelectionPageModel.CurrentSort):
                            break;
                        default:
                            break;
                    }
                });


            // Needed because a context set before these subscriptions would otherwise never be
            // applied.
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
        /// The handlers capture value, so clicks act on the model bound at this call. Every
        /// subscription is added to DataContextDisposables.
        /// </summary>
        void SetBindingThis(EquipmentFilteredSelectionPageModel value)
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
                    // The clicked item must be an EquipmentContentModel, or the cast throws. Only
                    // its Equipment is emitted, with no filter condition.
                    _selected.OnNext(((EquipmentContentModel)x.EventArgs.Item).Equipment);
                })
                );

            // Starts the filter dialog coroutine and leaves it running without awaiting its task.
            DataContextDisposables.Add(
                _searchButton.Click
                    .Subscribe(() => TaskHelper.StartCoroutine(ShowFilterAbilitiesDialogIterator(value), null).FireAndForget())
                );
        }

        void SetContentModels(EquipmentContentModel[] value)
        {
            _contentListView.DataContext = value;
        }

        /// <summary>
        /// Opens the sort dialog for the equipment inventory location, seeded with the model's
        /// current sort. A null result means no change; any other result is written to CurrentSort.
        /// </summary>
        private Task ShowSortDialogAsync(EquipmentFilteredSelectionPageModel data, CancellationToken ct)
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

        private void SetContentListText(string value)
        {
            _contentListText.text = value;
        }

        private void SetViewPosition(float? value)
        {
            _scrollRectManager.SetVerticalNormalizedPosition(value);
        }

        /// <summary>
        /// Non-nullable here. It is read when Dispose runs and stored into the model's nullable
        /// ViewPosition.
        /// </summary>
        internal float ViewPosition => _scrollRectManager.VerticalNormalizedPosition;

        /// <summary>
        /// Stores the scroll position only when a model is bound, so SetViewPosition can restore it
        /// when that model is shown again.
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

            // Exposes the first click of the return button as a task tied to ct.
            return _returnButton.Click.ToFirstTask(ct);

        }

        public Task<DataModels.Equipment> AwaitSelected(CancellationToken ct)
        {

            // Exposes the first equipment pushed into _selected as a task tied to ct.
            return _selected.ToFirstTask(ct);

        }

        /// <summary>
        /// Seeds the filter dialog with all abilities, with the model's Part instead of the
        /// condition's body part, and with the current codes only if the current condition is
        /// valid. Yielding the task makes the coroutine wait for the dialog to finish.
        /// </summary>
        private IEnumerator ShowFilterAbilitiesDialogIterator(EquipmentFilteredSelectionPageModel value)
        {
            FilterAbilitiesDialogModel data = null;
            data = new FilterAbilitiesDialogModel(value.GetAllAbilities, value.Condition.IsValid ? value.Condition.AbilityCodes : null, value.Part, true, true, I2.Loc.ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEquipment);

            var task = this.ShowFilterAbilitiesDialog(data);
            yield return task;
            var ac = task.Result;
            // Only a valid result is kept: it becomes Condition and Invalidate is called.
            // Otherwise the old condition stays.
            if (ac.IsValid) { value.Condition = ac; value.Invalidate(); }
        }
    }
}
