/*
 * Drives three Unity page views for equipment screens. EquipmentDetailPage renders an
 * EquipmentDetailPageModel into texts, list views, a thumbnail and buttons. It re-renders fully
 * when the data context changes and re-renders single parts when the model reports a property
 * change. User actions are turned into EquipmentDetailPageResult values pushed through a subject,
 * and the Await methods turn the first matching click or result into a Task for the navigation
 * code. EquipmentComparisonPage and EquipmentInventoryPage hand their own data context to an inner
 * view during initialization and forward their Await calls to it; the inventory page also copies
 * the inner view's state back to its model when disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Pages.Enhancer;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Equipment {
    [DataContextType(typeof(EquipmentDetailPageModel))]
    public class EquipmentDetailPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private CommonButton _headerButton;

        [SerializeField]
        private ContentControl _thumbnailContent;

        [SerializeField]
        private Text _levelLabelText;

        [SerializeField]
        private Text _levelText;

        [SerializeField]
        private Text _gradeLabelText;

        [SerializeField]
        private Text _gradeText;

        [SerializeField]
        private Text _partLabelText;

        [SerializeField]
        private Image _partIconImage;

        [SerializeField]
        private Text _partText;

        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Text _enhancerHeaderText;

        [SerializeField]
        private ListView _enhancerListView;

        [SerializeField]
        private Text _abilityHeaderText;

        [SerializeField]
        private ListView _abilityListView;

        [SerializeField]
        private GameObject _instanceAbilityGroup;

        [SerializeField]
        private Text _instanceAbilityHeaderText;

        [SerializeField]
        private ListView _instanceAbilityListView;

        [SerializeField]
        private GameObject _enhancerAbilityGroup;

        [SerializeField]
        private Text _enhancerAbilityHeaderText;

        [SerializeField]
        private ListView _enhancerAbilityListView;

        [SerializeField]
        private Text _detailHeaderText;

        [SerializeField]
        private Text _descriptionText;

        [SerializeField]
        private CommonButton _prevButton;

        [SerializeField]
        private CommonButton _nextButton;

        /// <summary>
        /// Needs at least three entries, indexed by the properties below: 0 is change, 1 is add, 2
        /// is remove.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _footerButtons;

        [SerializeField]
        private CommonButton _returnButton;

        /// <summary>
        /// A hot subject, so AwaitEquipmentAdding, AwaitSellEquipment and AwaitEnhancerClick only
        /// see results pushed after they subscribe; each filters by ResultType.
        /// </summary>
        private Subject<EquipmentDetailPageResult> _menuSelected;
        /// <summary>
        /// Tracks the model's CanSell value; it is one of the two flags that
        /// UpdateSellEquipmentButton combines.
        /// </summary>
        private bool _canSell;
        /// <summary>
        /// Set to true only by SetState with the SellEquipment state, and never reset in this
        /// class.
        /// </summary>
        private bool _canNavigateEquipmentSelling;

        public EquipmentDetailPage() : 
                base() {
            _menuSelected = new Subject<EquipmentDetailPageResult>();
        }

        Type IDataContextType.DataContextType {
            get {
                return typeof(EquipmentDetailPageModel);
            }
        }

        public EquipmentDetailPageModel ViewModel {
            get {
                return ((EquipmentDetailPageModel)(base.DataContext));
            }
        }

        /// <summary>
        /// Registers both subscriptions first, then renders once at the end, so a model that is
        /// already present when the page starts is shown without waiting for a change event.
        /// </summary>
        private void OnStart() {
            base.DataContextChanged.Subscribe(delegate(object dc) {
                // With no model the handler returns early, and the widgets keep whatever they last
                // showed.
                if (ViewModel == null) {
                    return;
                }

                // The handlers registered here capture this model instance, not the ViewModel
                // property, so they act on the model that was bound at this moment.
                SetBindingThis(ViewModel);
                SetCanSell(((ViewModel != null) ? ViewModel.CanSell : false));
                SetEquipment((ViewModel == null) ? null : ViewModel.Equipment);
                SetEquipmentThumbnailModel((ViewModel == null) ? null : ViewModel.EquipmentThumbnailModel);
                SetEnhancers((ViewModel == null) ? null : ViewModel.Enhancers);
                SetTotalAbilityContentModels(((ViewModel == null) ? null : ViewModel.TotalAbilityContentModels));
                SetInstanceAbilityContentModels(((ViewModel == null) ? null : ViewModel.InstanceAbilityContentModels));
                SetEnhancerAbilityContentModels(((ViewModel == null) ? null : ViewModel.EnhancerAbilityContentModels));
            });
            // Each property name refreshes only its own part of the view, which avoids rebuilding
            // every list on a single change.
            base.SourcePropertyChangedEvent.Subscribe(delegate(WelneLio.UI.Controls.BindingTarget.EventPattern<System.ComponentModel.PropertyChangedEventArgs> value) {
                // NextItem and PreviousItem are listed but need no view update here.
                switch (value.EventArgs.PropertyName) {
                case "CanSell":
                    SetCanSell((ViewModel != null) ? ViewModel.CanSell : false);
                    break;
                case "CanEquip":
                    // CanEquip is nullable; null counts as false, so the add button stays disabled
                    // until the model supplies a value.
                    AddEquipmentButton.Interactable = (ViewModel != null && ViewModel.CanEquip != null) ? (bool)ViewModel.CanEquip : false;
                    break;
                case "NextItem":
                    break;
                case "PreviousItem":
                    break;
                case "Equipment":
                    SetEquipment((ViewModel == null) ? null : ViewModel.Equipment);
                    break;
                case "EquipmentThumbnailModel":
                    SetEquipmentThumbnailModel((ViewModel == null) ? null : ViewModel.EquipmentThumbnailModel);
                    break;
                case "Enhancers":
                    SetEnhancers((ViewModel == null) ? null : ViewModel.Enhancers);
                    break;
                case "TotalAbilityContentModels":
                    SetTotalAbilityContentModels(((ViewModel == null) ? null : ViewModel.TotalAbilityContentModels));
                    break;
                case "InstanceAbilityContentModels":
                    SetInstanceAbilityContentModels(((ViewModel == null) ? null : ViewModel.InstanceAbilityContentModels));
                    break;
                case "EnhancerAbilityContentModels":
                    SetEnhancerAbilityContentModels(((ViewModel == null) ? null : ViewModel.EnhancerAbilityContentModels));
                    break;
                }
            });

            // This is the same full render as the DataContextChanged handler, for a context that
            // was set before OnStart ran.
            if (ViewModel != null) {
                SetBindingThis(ViewModel);
                SetCanSell(((ViewModel != null) ? ViewModel.CanSell : false));
                SetEquipment((ViewModel == null) ? null : ViewModel.Equipment);
                SetEquipmentThumbnailModel((ViewModel == null) ? null : ViewModel.EquipmentThumbnailModel);
                SetEnhancers((ViewModel == null) ? null : ViewModel.Enhancers);
                SetTotalAbilityContentModels(((ViewModel == null) ? null : ViewModel.TotalAbilityContentModels));
                SetInstanceAbilityContentModels(((ViewModel == null) ? null : ViewModel.InstanceAbilityContentModels));
                SetEnhancerAbilityContentModels(((ViewModel == null) ? null : ViewModel.EnhancerAbilityContentModels));
            }
        }

        /// <summary>
        /// Change, add and remove are fixed slots in _footerButtons; reordering that list in the
        /// inspector changes which button each of these returns.
        /// </summary>
        private CommonButton ChangeEquipmentButton {
            get {
                return _footerButtons[0];
            }
            set {
                _footerButtons[0] = value;
            }
        }

        private CommonButton AddEquipmentButton {
            get {
                return _footerButtons[1];
            }
            set {
                _footerButtons[1] = value;
            }
        }

        private CommonButton RemoveEquipmentButton {
            get {
                return _footerButtons[2];
            }
            set {
                _footerButtons[2] = value;
            }
        }

        /// <summary>
        /// The sell action lives on the header button, not in the footer list.
        /// </summary>
        private CommonButton SellEquipmentButton {
            get {
                return _headerButton;
            }
        }

        /// <summary>
        /// Preloads the equipment texture before the page is shown, so ViewModel and its Equipment
        /// must already be set at initialization.
        /// </summary>
        protected override IEnumerator InitializeIterator(CancellationToken ct) {
            yield return AssetManagerExtensions.PreloadEquipmentTextureAsync(this, ViewModel.Equipment.ImageId);
        }

        /// <summary>
        /// OnStart runs before the labels are set. The previous and next buttons start hidden until
        /// AllowMoveEquipmentIndex shows them.
        /// </summary>
        protected override void StartInternal() {
            OnStart();
            _titleText.text = ScriptLocalization.TermDefinition_EquipmentDetailView.EquipmentDetail;
            _gradeLabelText.text = ScriptLocalization.TermDefinition_Common.Grade;
            _levelLabelText.text = ScriptLocalization.TermDefinition_Common.EquipmentLevel;
            _partLabelText.text = ScriptLocalization.TermDefinition_Common.EquipmentSlot;
            _enhancerHeaderText.text = ScriptLocalization.TermDefinition_EquipmentDetailView.CardSlot;
            _abilityHeaderText.text = ScriptLocalization.TermDefinition_EquipmentDetailView.AbilityTotal;
            _instanceAbilityHeaderText.text = ScriptLocalization.TermDefinition_Common.AwakenAbility;
            _enhancerAbilityHeaderText.text = ScriptLocalization.TermDefinition_Common.CardAbility;
            _detailHeaderText.text = ScriptLocalization.TermDefinition_Common.Details;
            SellEquipmentButton.Label = ScriptLocalization.TermDefinition_Common.Sell;
            ChangeEquipmentButton.Label = ScriptLocalization.TermDefinition_EquipmentDetailView.ChangeEquipment;
            AddEquipmentButton.Label = ScriptLocalization.TermDefinition_Common.Equip;
            RemoveEquipmentButton.Label = ScriptLocalization.TermDefinition_EquipmentDetailView.Remove;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
            AddEquipmentButton.Name = "AddEquipmentButton";
            AddEquipmentButton.Sound = SoundEffectNames.ChangeEquip;
            RemoveEquipmentButton.Sound = SoundEffectNames.ChangeEquip;
            _prevButton.gameObject.SetActive(false);
            _nextButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// States only show or enable controls and never hide them; Default changes nothing.
        /// MultipleEquipment shows both remove and change, while EquippingEquipment shows only
        /// remove.
        /// </summary>
        internal void SetState(EquipmentDetailPageModel.State value) {
            switch (value) {
                case EquipmentDetailPageModel.State.Default:
                    break;
                case EquipmentDetailPageModel.State.AddEquipment:
                    AddEquipmentButton.gameObject.SetActive(true);
                    break;
                case EquipmentDetailPageModel.State.SellEquipment:
                    // The sell button needs both this flag and CanSell. For example, a model with
                    // CanSell true keeps the button hidden until this state is applied, and the
                    // reverse also holds.
                    _canNavigateEquipmentSelling = true;
                    UpdateSellEquipmentButton();
                    break;
                case EquipmentDetailPageModel.State.MultipleEquipment:
                    RemoveEquipmentButton.gameObject.SetActive(true);
                    ChangeEquipmentButton.gameObject.SetActive(true);
                    break;
                case EquipmentDetailPageModel.State.EquippingEquipment:
                    RemoveEquipmentButton.gameObject.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// Wires every interaction for one model. Each subscription goes into
        /// DataContextDisposables, and each handler either emits a result or starts a coroutine
        /// that is not awaited.
        /// </summary>
        private void SetBindingThis(EquipmentDetailPageModel value) {
            _returnButton.Sound = SoundEffectNames.Cancel;
            // This sets the initial enabled state; later changes come through the CanEquip case of
            // the property-change handler.
            AddEquipmentButton.Interactable = value.CanEquip != null ? (bool)value.CanEquip : false;

            DataContextDisposables.Add(AddEquipmentButton.Click.Subscribe(delegate (ViewEventPattern _) {
                // Emits the add result right away. The model's AddEquipmentAsync runs only through
                // AwaitEquipmentAdding.
                _menuSelected.OnNext(EquipmentDetailPageResult.AddEquipment(value.Equipment));
            }));

            DataContextDisposables.Add(SellEquipmentButton.Click.Subscribe(delegate (ViewEventPattern _) {
                TaskHelper.StartCoroutine(OnSellButtonClickedIterator(value), null).FireAndForget();
            }));

            DataContextDisposables.Add(_enhancerListView.ItemClicked.Subscribe(delegate (ItemEventPattern x) {
                OnEnhancerClickedAsync((IEquipmentDetailEnhancerContentModel)x.EventArgs.Item, value).FireAndForget();
            }));

            DataContextDisposables.Add(_thumbnailContent.Click.Subscribe(delegate (ViewEventPattern _) {
                TaskHelper.StartCoroutine(ZoomIterator(value), null).FireAndForget();
            }));

            DataContextDisposables.Add(_prevButton.Click.Subscribe(delegate (ViewEventPattern _) {
                TaskHelper.StartCoroutine(PreviousIterator(value), null).FireAndForget();
            }));

            DataContextDisposables.Add(_nextButton.Click.Subscribe(delegate (ViewEventPattern _) {
                TaskHelper.StartCoroutine(NextIterator(value), null).FireAndForget();
            }));
        }

        /// <summary>
        /// Chooses the confirmation dialog by whether the equipment belongs to any suites, and
        /// emits SellEquipment only when the dialog returns true. The suite path reads
        /// value.Equipment again when it emits, while the other path uses the reference taken at
        /// the start.
        /// </summary>
        private IEnumerator OnSellButtonClickedIterator(EquipmentDetailPageModel value) {
            Belsavio.DataModels.Equipment equipment = value.Equipment;
            // Materialized once, so the Any check and the dialog model share one enumeration.
            IEnumerable<EquipmentSuite> suiteEquipments = value.Equipment.GetEquipmentSuites().ToArray();
            if (suiteEquipments.Any()) {
                var model = new EquipmentSuiteSellingConfirmationDialogModel(value.Equipment.Name, suiteEquipments);
                var task = this.GetDialogGroup().ShowModalResultDialogAsync<bool>(model);
                yield return task;
                bool result = task.Result;

                if (result) {
                    _menuSelected.OnNext(EquipmentDetailPageResult.SellEquipment(value.Equipment));
                }

                yield break;
            }

            // The non-suite dialog also gets the model's InventoryModel along with the equipment.
            var dialogModel = new EquipmentSellingConfirmationDialogModel(value.InventoryModel, equipment);
            var dialogTask = this.GetDialogGroup().ShowModalResultDialogAsync<bool>(dialogModel);
            yield return dialogTask;

            if (dialogTask.Result) {
                _menuSelected.OnNext(EquipmentDetailPageResult.SellEquipment(equipment));
            }
        }

        /// <summary>
        /// Plays a click sound, then emits an enhancer-slot result and completes synchronously.
        /// While the equipment is upgrading, a slot that is not an
        /// EquipmentDetailEnhancerContentModel gets a warning dialog instead of a result.
        /// </summary>
        private Task OnEnhancerClickedAsync(IEquipmentDetailEnhancerContentModel item, EquipmentDetailPageModel pageModel) {
            this.Play(SoundEffectNames.OkSmall, EnsembleMode.Overlap).FireAndForget();

            var detailItem = item as EquipmentDetailEnhancerContentModel;
            if (pageModel.Equipment.IsUpgrading && detailItem == null) {
                return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_EquipmentDetailView.UnableToSetCardDuringEnhancement);
            }

            // The slot index is the item's position in the list view's ItemsSource. For example,
            // clicking the third slot gives i = 2, and IndexOf yields -1 if the item is not in the
            // list.
            int i = _enhancerListView.ItemsSource.Cast<IEquipmentDetailEnhancerContentModel>().ToList().IndexOf(item);
            // Slots that are not detail models pass a null enhancer, so the receiver can treat
            // them as empty.
            var enhancer = detailItem == null ? null : detailItem.Thumbnail.Enhancer;
            _menuSelected.OnNext(EquipmentDetailPageResult.SelectEnhancerSlot(pageModel.Equipment, i, enhancer));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Loads the previous item's texture before moving, so the image is ready when the model
        /// switches; PreviousItem must be non-null.
        /// </summary>
        private IEnumerator PreviousIterator(EquipmentDetailPageModel pageModel) {
            yield return this.PreloadEquipmentTextureAsync(pageModel.PreviousItem.ImageId);
            pageModel.MovePrevious();
        }

        /// <summary>
        /// Same order as PreviousIterator: the next item's texture is preloaded before MoveNext,
        /// and NextItem must be non-null.
        /// </summary>
        private IEnumerator NextIterator(EquipmentDetailPageModel pageModel) {
            yield return this.PreloadEquipmentTextureAsync(pageModel.NextItem.ImageId);
            pageModel.MoveNext();
        }

        /// <summary>
        /// Every field is read from value, so it must be non-null. The part icon load is started
        /// but not awaited.
        /// </summary>
        private void SetEquipment(Belsavio.DataModels.Equipment value) {
            _levelText.text = value.RequiredLevel.ToString();
            _gradeText.text = value.Grade.FormatGrade();
            _partIconImage.SetEquipmentPartIconAsync(this.GetAssetManager(), value.Part);
            _partText.text = value.Part.Format();
            _nameText.text = value.Name;
            _descriptionText.text = value.Description;
        }

        private void SetEquipmentThumbnailModel(EquipmentDetailContentModel value) {
            _thumbnailContent.DataContext = value;
        }

        private void SetEnhancers(IEquipmentDetailEnhancerContentModel[] value) {
            _enhancerListView.DataContext = value;
        }

        private void SetTotalAbilityContentModels(IEnumerable<AbilityContentModel> value) {
            _abilityListView.DataContext = value.ToArray();
        }

        /// <summary>
        /// The group is visible only when at least one ability exists; an empty sequence hides the
        /// whole section.
        /// </summary>
        private void SetInstanceAbilityContentModels(IEnumerable<AbilityContentModel> value) {
            _instanceAbilityGroup.SetActive(value.EmptyIfNull().Any());
            _instanceAbilityListView.DataContext = value.ToArray();
        }

        /// <summary>
        /// Uses the same show-or-hide rule as the instance ability group, applied to the card
        /// ability section.
        /// </summary>
        private void SetEnhancerAbilityContentModels(IEnumerable<AbilityContentModel> value) {
            _enhancerAbilityGroup.SetActive(value.EmptyIfNull().Any());
            _enhancerAbilityListView.DataContext = value.ToArray();
        }

        private void SetCanSell(bool value) {
            _canSell = value;
            UpdateSellEquipmentButton();
        }

        /// <summary>
        /// The button is visible only when both flags are true, so either SetCanSell or SetState
        /// can trigger this recalculation.
        /// </summary>
        private void UpdateSellEquipmentButton() {
            SellEquipmentButton.gameObject.SetActive(_canSell && _canNavigateEquipmentSelling);
        }

        internal IObservable<EquipmentDetailPageResult> MenuSelected {
            get {
                return _menuSelected;
            }
        }

        /// <summary>
        /// Completes on the first return-button click or when ct is cancelled.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct) {
            return (_returnButton.Click).ToFirstTask(ct, false);
        }

        public Task AwaitEquipmentChanging(CancellationToken ct) {
            return (ChangeEquipmentButton.Click).ToFirstTask(ct, false);
        }

        /// <summary>
        /// Waits for the first add result, then for the model's AddEquipmentAsync on that
        /// equipment, so the task ends only once the model update finishes.
        /// </summary>
        public Task AwaitEquipmentAdding(CancellationToken ct) {
            return MenuSelected.Where(x => x.Type == EquipmentDetailPageResult.ResultType.AddEquipment)
                .ToFirstTask(ct, false).OnSuccessWithTask(x => ViewModel.AddEquipmentAsync(x.Equipment));
        }

        public Task AwaitEquipmentRemoving(CancellationToken ct) {
            return (RemoveEquipmentButton.Click).ToFirstTask(ct, false);
        }

        /// <summary>
        /// Completes on the first SellEquipment result, which is emitted only after a confirmed
        /// dialog.
        /// </summary>
        public Task AwaitSellEquipment(CancellationToken ct) {
            return MenuSelected.Where(x => x.Type == EquipmentDetailPageResult.ResultType.SellEquipment)
                .ToFirstTask(ct, false);
        }

        /// <summary>
        /// Maps the first enhancer-slot result to its EnhancerSelectionResult.
        /// </summary>
        public Task<EnhancerSelectionResult> AwaitEnhancerClick(CancellationToken ct) {
            return MenuSelected.Where(x => x.Type == EquipmentDetailPageResult.ResultType.SelectEnhancerSlot)
                .ToFirstTask(ct, false).OnSuccess(x => x.EnhancerSelectionResult);
        }

        /// <summary>
        /// Reverses the hiding done in StartInternal; calling it before StartInternal has no
        /// lasting effect because StartInternal hides both buttons again.
        /// </summary>
        public void AllowMoveEquipmentIndex() {
            _prevButton.gameObject.SetActive(true);
            _nextButton.gameObject.SetActive(true);
        }

        /// <summary>
        /// Builds the zoom dialog with one entry per slot, in the page's slot order. Slots without
        /// a card are null. The coroutine ends when the dialog closes.
        /// </summary>
        IEnumerator ZoomIterator(EquipmentDetailPageModel pageModel) {
            var enhancers = pageModel.Enhancers.Select(x => {
                var detailContent = x as EquipmentDetailEnhancerContentModel;
                return detailContent == null ? null : detailContent.Thumbnail.Enhancer;
            }).ToArray();
            var dialogModel = new EquipmentDetailZoomDialogModel(pageModel.Equipment);

            var dialogGroup = this.GetDialogGroup();
            var task = dialogGroup.ShowModalDialogAsync(dialogModel);
            yield return task;
        }
    }

    /// <summary>
    /// A thin page wrapper: the inner comparison view gets this page's data context during
    /// initialization and answers both Await calls.
    /// </summary>
    public class EquipmentComparisonPage : PageViewBase<MainScene> {
        [SerializeField]
        private EquipmentComparisonView _equipmentComparisonView;

        protected override IEnumerator InitializeIterator(CancellationToken ct) {
            _equipmentComparisonView.DataContext = this.DataContext;
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct) {
            return _equipmentComparisonView.AwaitReturn(ct);
        }

        public Task AwaitEquipmentChanging(CancellationToken ct) {
            return _equipmentComparisonView.AwaitEquipmentChanging(ct);
        }

        public enum MenuType {
            Return,
            ChangeItem,
        }
    }

    /// <summary>
    /// Like the comparison page, this delegates to an inner view, and it also implements
    /// IDisposable to store view state on its model.
    /// </summary>
    public class EquipmentInventoryPage : PageViewBase<MainScene>, IDisposable, IComposite, IDialogUser {
        [SerializeField]
        private EquipmentInventoryView _equipmentInventoryView;

        protected override IEnumerator InitializeIterator(CancellationToken ct) {
            _equipmentInventoryView.DataContext = this.DataContext;
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct) {
            return _equipmentInventoryView.AwaitReturn(ct);
        }

        public Task<Belsavio.DataModels.Equipment> AwaitSelected(CancellationToken ct) {
            return _equipmentInventoryView.AwaitSelected(ct);
        }

        /// <summary>
        /// Copies the inner view's ViewPosition into the model so the value outlives this page;
        /// nothing is written when the inner view has no model.
        /// </summary>
        public void Dispose() {
            var viewModel = _equipmentInventoryView.ViewModel;
            if (viewModel != null) {
                viewModel.ViewPosition = _equipmentInventoryView.ViewPosition;
                viewModel.Part = _equipmentInventoryView.ViewModel.Part;
            }
        }

        /// <summary>
        /// Forwards to the inner view and yields the filter condition it produces.
        /// </summary>
        public Task<AbilityFilterCondition> AwaitSearch(CancellationToken ct) {
            return _equipmentInventoryView.AwaitSearch(ct);
        }
    }
}
