/*
 * Shows the equipment inventory page in Unity and binds it to an EquipmentInventoryPageModel. The
 * page has a grid of equipment, body-part tabs, a capacity header, and sort, search and back
 * buttons. OnInitialized sets the localized labels and turns on the default tab, then OnStart
 * pushes model values into the widgets and keeps them in sync, and last the tab toggles are wired.
 * Model data flows into the widgets through the Set methods, and tab clicks flow back by clearing
 * the model's ViewPosition and calling Invalidate. User choices leave through subjects and the
 * back button, which callers await as tasks.
 */
using Belsavio.Controls;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using System.Reactive.Linq;
using WelneLio.Common;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables;

namespace Belsavio.Pages.Equipment
{
    [DataContextType(typeof(EquipmentInventoryPageModel))]
    public partial class EquipmentInventoryView : CommonView, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser, ISortDialogUser
    {
        [SerializeField]
        private Text _titleText = default;

        [SerializeField]
        private CommonButton _sortButton = default;

        [SerializeField]
        private CommonButton _searchButton = default;

        [SerializeField]
        private Text _headerLabelText = default;

        [SerializeField]
        private Text _headerValueText = default;

        [SerializeField]
        private CommonButton _headerButton = default;

        [SerializeField]
        private ScrollRectManager _scrollManager = default;

        [SerializeField]
        private Text _contentListText = default;

        [SerializeField]
        private VirtualizingGridListView _contentListView = default;

        [SerializeField]
        private List<CommonToggle> _tabToggles = default;

        [SerializeField]
        private CommonButton _returnButton = default;

        /// <summary>
        /// Item clicks in the grid push to this subject, and AwaitSelected turns its next value
        /// into a task. A plain Subject keeps no value, so a click made before anyone awaits is
        /// lost.
        /// </summary>
        private readonly ISubject<Belsavio.DataModels.Equipment> _selected = new Subject<Belsavio.DataModels.Equipment>();

        /// <summary>
        /// Fed by the filter dialog's callback in ShowFilterAbilitiesDialogIterator and read
        /// through AwaitSearch.
        /// </summary>
        private readonly ISubject<AbilityFilterCondition> _search = new Subject<AbilityFilterCondition>();

        Type WelneLio.IDataContextType.DataContextType
        {
            get
            {
                return typeof(EquipmentInventoryPageModel);
            }
        }

        public EquipmentInventoryPageModel ViewModel
        {
            get
            {
                // This is null while no context is set, and the cast throws if the DataContext is
                // some other type.
                return (EquipmentInventoryPageModel)base.DataContext;
            }
        }

        /// <summary>
        /// The subscriptions cover later context and property changes, and the block at the end
        /// applies a model that was already bound before they existed.
        /// </summary>
        private void OnStart()
        {
            base.DataContextChanged.Subscribe(delegate (object dc)
            {
                // A context cleared to null returns here, so the widgets keep showing the previous
                // model's values.
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                SetContentModels((ViewModel == null) ? null : ViewModel.ContentModels);
                SetCapacityInfo((ViewModel == null) ? null : ViewModel.CapacityInfo);
                SetPart((ViewModel == null) ? default(BodyPart) : ViewModel.Part);
                SetViewPosition((ViewModel == null) ? null : ViewModel.ViewPosition);
            });
            // Only these four property names are routed to setters, and any other change is
            // ignored.
            base.SourcePropertyChangedEvent.Subscribe(delegate (WelneLio.UI.Controls.BindingTarget.EventPattern<PropertyChangedEventArgs> value)
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "ContentModels":
                        SetContentModels((ViewModel == null) ? null : ViewModel.ContentModels);
                        break;
                    case "CapacityInfo":
                        SetCapacityInfo((ViewModel == null) ? null : ViewModel.CapacityInfo);
                        break;
                    case "Part":
                        SetPart((ViewModel == null) ? default(BodyPart) : ViewModel.Part);
                        break;
                    case "ViewPosition":
                        SetViewPosition((ViewModel == null) ? null : ViewModel.ViewPosition);
                        break;
                }
            });
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetContentModels((ViewModel == null) ? null : ViewModel.ContentModels);
                SetCapacityInfo((ViewModel == null) ? null : ViewModel.CapacityInfo);
                SetPart((ViewModel == null) ? default(BodyPart) : ViewModel.Part);
                SetViewPosition((ViewModel == null) ? null : ViewModel.ViewPosition);
            }
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_EquipmentInventoryView.Equipment;
            _headerLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_EquipmentInventoryView.EquipmentCount;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
            // This subscription goes to Disposables rather than DataContextDisposables, so it
            // lasts for the view's lifetime and does not depend on the bound model.
            base.Disposables.Add(_headerButton.Click.Subscribe(delegate (ViewEventPattern _)
            {
                this.GetConsumableDialogManager().ShowCapacityExtensionAsync(CapacityExtensionIndex.Equipment).FireAndForget();
            }));
            // The All tab is the default, switched on before OnStart so that the tab SetPart switches
            // on for a model already bound stays on. Both run before InitializeToggles subscribes the
            // tabs, so ChangeTab is not yet hooked up when either is switched on.
            GetBodyTab(BodyPart.Any).IsOn = true;
            OnStart();
            InitializeToggles();
        }

        /// <summary>
        /// The handlers capture value, so sort and search act on the model that was bound when they
        /// were subscribed. Their subscriptions live in DataContextDisposables, one set per bound
        /// model.
        /// </summary>
        private void SetBindingThis(EquipmentInventoryPageModel value)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            _searchButton.IsVisible = true;
            _sortButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Sort;
            base.DataContextDisposables.Add(_sortButton.Click.Subscribe(delegate ()
            {
                ShowSortDialogIterator(value).FireAndForget();
            }));
            base.DataContextDisposables.Add(_contentListView.ItemClicked.Subscribe(delegate (ItemEventPattern x)
            {
                this.Play(SoundEffectNames.OkSmall);
                // The cast holds because SetContentModels gives the grid an array of
                // EquipmentContentModel.
                _selected.OnNext(((EquipmentContentModel)x.EventArgs.Item).Equipment);
            }));
            base.DataContextDisposables.Add(_searchButton.Click.Subscribe(delegate ()
            {
                // The filter dialog is an IEnumerator, so it runs as a coroutine through
                // TaskHelper instead of being awaited directly.
                TaskHelper.StartCoroutine(ShowFilterAbilitiesDialogIterator(value), (GameObject)null).FireAndForget();
            }));
        }

        private void InitializeToggles()
        {
            // Zip pairs toggles and BodyTabIndex entries by position and drops any surplus on
            // either side. The result replaces _tabToggles, so GetBodyTab's indexes stay aligned.
            // For example, with five toggles and four parts the list shrinks to four.
            _tabToggles = (from t in _tabToggles.Zip(ViewConstants.BodyTabIndex, delegate (CommonToggle t, BodyPart b)
                {
                    string label = b.Format();
                    t.Label = label;
                    base.Disposables.Add((from isOn in t.IsOnChanged.AsObservable()
                    select isOn).Subscribe(delegate (bool isOn)
                    {
                        ChangeTab(b, isOn);
                    }));
                    return t;
                })
                select t).ToList();
        }

        private CommonToggle GetBodyTab(BodyPart part)
        {
            // If the part is not in BodyTabIndex, IndexOf returns -1 and the list indexer throws.
            int tabIndex = Array.IndexOf(ViewConstants.BodyTabIndex, part);
            return _tabToggles[tabIndex];
        }

        private void ChangeTab(BodyPart type, bool isOn)
        {
            // Off events are ignored, so only the tab being switched on drives the model.
            if (isOn && ViewModel != null)
            {
                // The stored scroll position is cleared before Invalidate loads the newly chosen
                // part.
                ViewModel.ViewPosition = null;
                ViewModel.Invalidate(type);
            }
        }

        private Task ShowSortDialogIterator(EquipmentInventoryPageModel value)
        {
            return this.ShowSortDialog(SortLocation.InventoryEquipment, value.CurrentSort, this.GetNavigationToken()).OnSuccess(delegate (ItemSort result)
            {
                // A null result, such as a dismissed dialog, leaves the current sort unchanged.
                if (result != null)
                {
                    value.CurrentSort = result;
                }
            });
        }

        private void SetPart(BodyPart value)
        {
            GetBodyTab(value).IsOn = true;
        }

        private void SetContentModels(EquipmentContentModel[] value)
        {
            // A null or empty array shows the empty message, formatted with ViewModel.Part rather
            // than with anything passed in. Any content clears the message.
            _contentListText.text = (value.EmptyIfNull().Any() ? string.Empty : string.Format(I2.Loc.ScriptLocalization.TermDefinition_EquipmentInventoryView.EquipmentEmptyFormat, ViewModel.Part.Format()));
            // Null becomes an empty array, so the grid never receives null.
            _contentListView.DataContext = value.EmptyIfNull().ToArray();
        }

        private void SetViewPosition(float? value)
        {
            _scrollManager.SetVerticalNormalizedPosition(value);
        }

        public float ViewPosition
        {
            get
            {
                // This reads the live scroll position, while SetViewPosition writes the one the
                // model stores.
                return _scrollManager.VerticalNormalizedPosition;
            }
        }

        private void SetCapacityInfo(Fraction<long> value)
        {
            // For example, Top 120 and Bottom 200 show as "120 / 200", and null shows nothing.
            _headerValueText.text = ((value != null) ? (value.Top + " / " + value.Bottom) : string.Empty);
        }

        public Task<Belsavio.DataModels.Equipment> AwaitSelected(CancellationToken ct)
        {
            return _selected.ToFirstTask(ct, false);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // This completes on the back button's first click after the call, or through ct.
            return _returnButton.Click.ToFirstTask(ct, false);
        }

        public Task<AbilityFilterCondition> AwaitSearch(CancellationToken ct)
        {
            return _search.ToFirstTask(ct, false);
        }

        private System.Collections.IEnumerator ShowFilterAbilitiesDialogIterator(EquipmentInventoryPageModel value)
        {
            // The dialog gets the ability source as a method group and starts from the current
            // Part. The condition it produces is pushed to _search for AwaitSearch.
            return this.SearchByFilterAbilitiesDialog(new FilterAbilitiesDialogModel(value.GetAllAbilities, null, value.Part, true, true, I2.Loc.ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEquipment), _search.OnNext);
        }
    }

}
