/*
 * Shows a Unity page that lists equipment for a smithy selection step and lets the user pick one
 * item, switch body-part tabs, sort the list and search by ability. OnStart subscribes to
 * data-context and property-changed streams so the view mirrors the page model: content list,
 * texts, selected part and scroll position. SetBindingThis wires buttons, tabs and list clicks
 * back to that model and adds each subscription to DataContextDisposables. The user's choices come
 * out through three awaitable methods, for a return click, an equipment pick or a valid search
 * condition. Dispose writes the current scroll position back into the model.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages.Equipment;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Controls;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// The attribute and the explicit DataContextType property name the same model type, which is
    /// also the type ViewModel casts DataContext to.
    /// </summary>
    [DataContextType(typeof(SmithyInventoryEquipmentSelectionPageModel))]
    public class SmithyInventoryEquipmentSelectionPage : PageViewBase<MainScene>, IDisposable, IComposite, IPageName, IDataContextType, IDialogUser, ISortDialogUser
    {
        [SerializeField] private Text _contentListTextText;
        [SerializeField] private Text _titleText;
        [SerializeField] private CommonButton _sortButton;
        [SerializeField] private CommonButton _searchButton;
        [SerializeField] private ScrollRectManager _scrollManager;
        [SerializeField] private VirtualizingGridListView _contentListView;
        /// <summary>
        /// Needs at least five toggles, in the order right hand, head, body, legs, accessory,
        /// because the properties below read indices 0 to 4.
        /// </summary>
        [SerializeField] private List<CommonToggle> _tabToggles;
        [SerializeField] private CommonButton _returnButton;
        /// <summary>
        /// Receives the equipment picked from the list, and AwaitEquipmentClick turns it into a
        /// task for the first value.
        /// </summary>
        ISubject<DataModels.Equipment> _selected = new Subject<DataModels.Equipment>();
        /// <summary>
        /// Gets only conditions whose IsValid is true, pushed by ShowFilterAbilitiesDialogIterator.
        /// </summary>
        ISubject<AbilityFilterCondition> _search = new Subject<AbilityFilterCondition>();
        Type IDataContextType.DataContextType { get { return typeof(SmithyInventoryEquipmentSelectionPageModel); } }

        /// <summary>
        /// Copies the scroll position into the model and does nothing else; no subscription is
        /// disposed here.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (ViewModel != null)
            {
                ViewModel.ViewPosition = ViewPosition;
            }
        }

        /// <summary>
        /// Casts DataContext again on each read, so it always reflects the current context.
        /// </summary>
        public SmithyInventoryEquipmentSelectionPageModel ViewModel { get { return WelneLio.CastExtensions.CastTo<SmithyInventoryEquipmentSelectionPageModel>(DataContext); } }
        /// <summary>
        /// Runs the same model-to-view sync on every data context change, and once more directly in
        /// case a model was already set before these subscriptions existed.
        /// </summary>
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);

                // SetPart switches a tab on, and if that raises IsOnChanged, ChangeTab clears the
                // scroll position. SetViewPosition runs after it so the stored position is what
                // remains.
                SetContentModels(ViewModel == null ? default(Belsavio.Pages.Equipment.EquipmentContentModel[]) : ViewModel.ContentModels);
                _contentListTextText.text = ViewModel == null ? default(string) : ViewModel.ContentListText;
                SetPart(ViewModel == null ? default(Belsavio.DataModels.BodyPart) : ViewModel.Part);
                SetViewPosition(ViewModel == null ? default(float?) : ViewModel.ViewPosition);
                _titleText.text = ViewModel == null ? default(string) : ViewModel.Title;
            }
            );
            // Only the named properties update the view. CurrentSort is matched but changes
            // nothing here, and unknown names are ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "ContentModels":
                        SetContentModels(ViewModel == null ? default(Belsavio.Pages.Equipment.EquipmentContentModel[]) : ViewModel.ContentModels);
                        break;
                    case "ContentListText":
                        _contentListTextText.text = ViewModel == null ? default(string) : ViewModel.ContentListText;
                        break;
                    case "Part":
                        SetPart(ViewModel == null ? default(Belsavio.DataModels.BodyPart) : ViewModel.Part);
                        break;
                    case "ViewPosition":
                        SetViewPosition(ViewModel == null ? default(float?) : ViewModel.ViewPosition);
                        break;
                    case "CurrentSort":
                        break;
                    case "Title":
                        _titleText.text = ViewModel == null ? default(string) : ViewModel.Title;
                        break;

                }
            }
            );

            // Covers a model that was assigned before OnStart subscribed to DataContextChanged.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);

                SetContentModels(ViewModel == null ? default(Belsavio.Pages.Equipment.EquipmentContentModel[]) : ViewModel.ContentModels);
                _contentListTextText.text = ViewModel == null ? default(string) : ViewModel.ContentListText;
                SetPart(ViewModel == null ? default(Belsavio.DataModels.BodyPart) : ViewModel.Part);
                SetViewPosition(ViewModel == null ? default(float?) : ViewModel.ViewPosition);
                _titleText.text = ViewModel == null ? default(string) : ViewModel.Title;
            }
        }

        private CommonToggle BodyPartRightHandToggle { get { return _tabToggles[0]; } }
        private CommonToggle BodyPartHeadToggle { get { return _tabToggles[1]; } }
        private CommonToggle BodyPartBodyToggle { get { return _tabToggles[2]; } }
        private CommonToggle BodyPartLegsToggle { get { return _tabToggles[3]; } }
        private CommonToggle BodyPartAccessoryToggle { get { return _tabToggles[4]; } }

        /// <summary>
        /// OnStart must run before the labels are set, and StartInternal is its only caller in this
        /// class.
        /// </summary>
        protected override void StartInternal()
        {
            OnStart();
            _sortButton.Label = ScriptLocalization.TermDefinition_Common.Sort;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// Each call adds new subscriptions. The handlers capture value, the model at bind time, so
        /// they write to that model and not to whatever ViewModel returns later.
        /// </summary>
        void SetBindingThis(SmithyInventoryEquipmentSelectionPageModel value)
        {
            InitializeTab(BodyPart.RightHand, value);
            InitializeTab(BodyPart.Head, value);
            InitializeTab(BodyPart.Body, value);
            InitializeTab(BodyPart.Legs, value);
            InitializeTab(BodyPart.Accessory, value);

            DataContextDisposables.Add(_sortButton.Click.Subscribe(_ =>
            {
                this.ShowSortDialog(SortLocation.SmithyUpgradeEquipment, value.CurrentSort, this.GetNavigationToken())
                    .OnSuccess(result =>
                    {
                        // A null result leaves CurrentSort as it was. Otherwise the new sort is
                        // written to the model, which decides how to reorder ContentModels.
                        if (result != null)
                        {
                            value.CurrentSort = result;
                        }
                    })
                    .FireAndForget()
                    ;
            }));

            DataContextDisposables.Add(_contentListView.ItemClicked.Subscribe(x =>
            {
                var item = WelneLio.CastExtensions.CastTo<EquipmentContentModel>(x.EventArgs.Item);
                // In Upgrade mode an item being upgraded gives one warning, an item with
                // CanUpgrade is selected, and any other item gives the cannot-enhance-further
                // warning. In every other mode the click selects the item without checks.
                if (value.SelectionType == InventoryEquipmentSelectionType.Upgrade)
                {
                    if (item.IsUpgrading)
                    {
                        this.GetDialogGroup()
                            .ShowWarningMessageAsync(ScriptLocalization.TermDefinition_SmithyInventoryEquipmentSelectionPage.CannotSelectThisEquipmentBecauseEnhancementIsInProgress)
                            .FireAndForget();
                    }
                    else if (item.CanUpgrade)
                    {
                        _selected.OnNext(item.Equipment);
                    }
                    else
                    {
                        this.GetDialogGroup()
                            .ShowWarningMessageAsync(ScriptLocalization.TermDefinition_SmithyInventoryEquipmentSelectionPage.CannotEnhanceThisEquipmentFurther)
                            .FireAndForget();
                    }
                }
                else
                {
                    _selected.OnNext(item.Equipment);
                }
            }));

            DataContextDisposables.Add(_searchButton.Click.Subscribe(_ =>
            {
                // The coroutine is started and not awaited, so the click handler returns at once.
                ShowFilterAbilitiesDialogIterator(value).StartCoroutine().FireAndForget();
            }));

            // The search button is hidden only for RedrawInstanceAbility and shown for every other
            // selection type.
            _searchButton.IsVisible = value.SelectionType != InventoryEquipmentSelectionType.RedrawInstanceAbility;
        }

        /// <summary>
        /// The tab label comes from part.Format(). Turning the toggle on routes through ChangeTab
        /// with the model captured at bind time.
        /// </summary>
        void InitializeTab(BodyPart part, SmithyInventoryEquipmentSelectionPageModel model)
        {
            var tab = GetBodyPartTab(part);
            tab.Label = part.Format();
            DataContextDisposables.Add(tab.IsOnChanged.Subscribe(isOn =>
            {
                ChangeTab(part, isOn, model);
            }));
        }

        /// <summary>
        /// Maps the five supported parts to toggles. None and LeftHand throw
        /// InvalidOperationException, and any other value throws IndexOutOfRangeException, so
        /// SetPart fails on an unsupported Part.
        /// </summary>
        CommonToggle GetBodyPartTab(BodyPart part)
        {
            switch (part)
            {
                case BodyPart.RightHand: return BodyPartRightHandToggle;
                case BodyPart.Head: return BodyPartHeadToggle;
                case BodyPart.Body: return BodyPartBodyToggle;
                case BodyPart.Legs: return BodyPartLegsToggle;
                case BodyPart.Accessory: return BodyPartAccessoryToggle;
                case BodyPart.None:
                case BodyPart.LeftHand:
                    throw new InvalidOperationException("未実装なBodyPartが選択されました。BodyPart." + part);
                default: throw new IndexOutOfRangeException("想定外なBodyPartが選択されました");
            }
        }

        #region interface IPageName

        /// <summary>
        /// Reads DataContext directly, without a null check, and returns null for any selection
        /// type other than Upgrade and RedrawInstanceAbility.
        /// </summary>
        public string PageName
        {
            get
            {
                var model = WelneLio.CastExtensions.CastTo<SmithyInventoryEquipmentSelectionPageModel>(DataContext);
                switch (model.SelectionType)
                {
                    case InventoryEquipmentSelectionType.Upgrade: return "SmithyInventoryEquipmentSelectionForUpgrade";
                    case InventoryEquipmentSelectionType.RedrawInstanceAbility: return "SmithyInventoryEquipmentSelectionForRedrawInstanceAbility";
                    default: return null;
                }
            }
        }

        #endregion

        /// <summary>
        /// Only a toggle turning on acts. The scroll position is cleared before model.Part changes,
        /// so switching parts starts without the old list's position.
        /// </summary>
        void ChangeTab(BodyPart type, bool isOn, SmithyInventoryEquipmentSelectionPageModel model)
        {
            if (isOn)
            {
                ViewPosition = null;
                model.Part = type;
            }
        }

        private void SetPart(Belsavio.DataModels.BodyPart value)
        {
            GetBodyPartTab(value).IsOn = true;
        }

        private void SetContentModels(Belsavio.Pages.Equipment.EquipmentContentModel[] value)
        {
            _contentListView.DataContext = value;
        }

        private void SetViewPosition(float? value)
        {
            ViewPosition = value;
        }

        /// <summary>
        /// Passes straight through to the scroll manager and keeps no copy in this class, so
        /// Dispose reads the live position.
        /// </summary>
        private float? ViewPosition
        {
            get { return _scrollManager.VerticalNormalizedPosition; }
            set { _scrollManager.SetVerticalNormalizedPosition(value); }
        }

        /// <summary>
        /// Completes on the first return click after the call, or is cancelled through ct.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }

        public Task<DataModels.Equipment> AwaitEquipmentClick(CancellationToken ct)
        {
            return _selected.ToFirstTask(ct);
        }

        public Task<AbilityFilterCondition> AwaitSearch(CancellationToken ct)
        {
            return _search.ToFirstTask(ct);
        }

        /// <summary>
        /// Polls the dialog task once per frame instead of awaiting it, because this runs as a
        /// coroutine. A faulted or cancelled task ends it without pushing anything to _search.
        /// </summary>
        System.Collections.IEnumerator ShowFilterAbilitiesDialogIterator(SmithyInventoryEquipmentSelectionPageModel value)
        {
            // The dialog receives the model's GetAllAbilities and its current Part, so the search
            // matches the tab that is on.
            var model = new FilterAbilitiesDialogModel(value.GetAllAbilities, null, value.Part, true, true, ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEquipment);
            var task = this.ShowFilterAbilitiesDialog(model);
            while (!task.IsCompleted)
            {
                yield return null;
            }

            // A closed dialog gives no valid condition, and no search.
            if (task.Status == TaskStatus.RanToCompletion && task.Result.IsValid)
                _search.OnNext(task.Result);
        }
    }
}
