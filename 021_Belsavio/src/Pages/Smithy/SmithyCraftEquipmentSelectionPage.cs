/*
 * Shows the equipment that can be crafted, filtered by a body-part tab, and turns the player's
 * actions on that list into tasks. SmithyCraftEquipmentSelectionPage renders its view model when
 * it starts, and again when the data context or a watched property changes. Each binding pass
 * wires the tab toggles and the sort and search buttons, and keeps those subscriptions in
 * DataContextDisposables. Callers learn what the player did through the Await methods, and each
 * one finishes on the first matching event after the call. Dispose writes the scroll position back
 * to the view model so that SetViewPosition can restore it later, and SmithyCraftEquipmentPage
 * passes its data context and awaits through to an inner SmithyCraftEquipmentView.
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
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using static I2.Loc.ScriptLocalization;

namespace Belsavio.Pages.Smithy
{
    [DataContextType(typeof(SmithyCraftEquipmentSelectionPageModel))]
    public class SmithyCraftEquipmentSelectionPage : PageViewBase<MainScene>, IDisposable, IComposite, IDataContextType, IDialogUser, IHelpDialogUser, ISortDialogUser
    {
        #region uGUI mapping

        [SerializeField]
        Text _titleText;

        [SerializeField]
        CommonButton _sortButton;

        [SerializeField]
        CommonButton _searchButton;

        [SerializeField]
        CommonButton _seriesButton;

        [SerializeField]
        ScrollRectManager _scrollManager;

        [SerializeField]
        Text _contentListText;

        [SerializeField]
        VirtualizingGridListView _contentListView;

        [SerializeField]
        List<CommonToggle> _tabToggles;

        [SerializeField]
        CommonButton _returnButton;

        #endregion

        /// <summary>
        /// Carries the condition chosen in the filter dialog to AwaitSearch. A plain subject keeps
        /// no value, so AwaitSearch only sees conditions pushed after it has been called.
        /// </summary>
        ISubject<AbilityFilterCondition> _search = new Subject<AbilityFilterCondition>();

        System.Type IDataContextType.DataContextType { get { return typeof(SmithyCraftEquipmentSelectionPageModel); } }

        public SmithyCraftEquipmentSelectionPageModel ViewModel
        {
            get { return (SmithyCraftEquipmentSelectionPageModel)DataContext; }
        }

        /// <summary>
        /// The data-context handler and the first pass both bind, then render the contents, the tab
        /// and the scroll position in that order. A property change re-renders only the part it
        /// affects, and CurrentSort causes no change in this view.
        /// </summary>
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                // render dependency properties from the new ViewModel
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                // A missing view model falls back to the enum's zero value, and GetTab maps any
                // part without its own case to HandTab.
                SetSelectedTab((BodyPart)(ViewModel?.SelectedTab ?? 0));
                SetViewPosition(ViewModel?.ViewPosition);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "ContentModels":
                        SetContentModels(ViewModel?.ContentModels);
                        break;
                    case "SelectedTab":
                        SetSelectedTab((BodyPart)(ViewModel?.SelectedTab ?? 0));
                        break;
                    case "CurrentSort":
                        break;
                    case "ViewPosition":
                        SetViewPosition(ViewModel?.ViewPosition);
                        break;
                }
            });

            // render dependency properties from the existing ViewModel
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetSelectedTab((BodyPart)(ViewModel?.SelectedTab ?? 0));
                SetViewPosition(ViewModel?.ViewPosition);
            }
        }

        /// <summary>
        /// These read fixed positions in _tabToggles, so the list needs at least five entries.
        /// InitializeToggles takes each toggle's body part from ViewConstants.BodyTabIndex at the
        /// same index.
        /// </summary>
        CommonToggle HandTab { get { return _tabToggles[0]; } }
        CommonToggle HeadTab { get { return _tabToggles[1]; } }
        CommonToggle BodyTab { get { return _tabToggles[2]; } }
        CommonToggle LegsTab { get { return _tabToggles[3]; } }
        CommonToggle AccessoryTab { get { return _tabToggles[4]; } }

        protected override void StartInternal()
        {
            base.StartInternal();

            _titleText.text = TermDefinition_Common.ForgeEquipment;
            _sortButton.Label = TermDefinition_Common.Sort;
            _seriesButton.Label = TermDefinition_SmithyCraftEquipmentSelectionView.EventEquipment;
            _returnButton.Label = TermDefinition_Common.Back;

            HandTab.GetComponent<DramaFocusUIView>().Name = "HandTab";
            HeadTab.GetComponent<DramaFocusUIView>().Name = "HeadTab";
            BodyTab.GetComponent<DramaFocusUIView>().Name = "BodyTab";
            LegsTab.GetComponent<DramaFocusUIView>().Name = "LegsTab";
            AccessoryTab.GetComponent<DramaFocusUIView>().Name = "AccessoryTab";

            OnStart();

            _returnButton.Sound = SoundEffectNames.Cancel;
        }

        /// <summary>
        /// Runs on every bind. Each handler captures the view model passed in, rather than reading
        /// ViewModel when it fires.
        /// </summary>
        void SetBindingThis(SmithyCraftEquipmentSelectionPageModel value)
        {
            InitializeToggles(value);

            // Sort
            DataContextDisposables.Add(_sortButton.Click.Subscribe(() =>
            {
                this.ShowSortDialogIterator(value).FireAndForget();
            }));

            // Search
            DataContextDisposables.Add(_searchButton.Click.Subscribe(() =>
            {
                TaskHelper.StartCoroutine(ShowFilterAbilitiesDialogIterator(value)).FireAndForget();
            }));
        }

        /// <summary>
        /// Opens the sort dialog at the current sort and writes the choice back. A null result
        /// leaves CurrentSort unchanged.
        /// </summary>
        Task ShowSortDialogIterator(SmithyCraftEquipmentSelectionPageModel value)
        {
            return this.ShowSortDialog(SortLocation.SmithyCraftEquipment, value.CurrentSort, NavigationToken)
                .OnSuccess(result =>
                {
                    if (result != null)
                        value.CurrentSort = result;
                });
        }

        /// <summary>
        /// For toggle i, ViewConstants.BodyTabIndex[i] supplies its label and the part written to
        /// SelectedTab. Turning a toggle off does nothing, so only the toggle switched on updates
        /// the model. A click on the toggle's focus view forces the toggle on, which then goes
        /// through the same IsOnChanged path.
        /// </summary>
        void InitializeToggles(SmithyCraftEquipmentSelectionPageModel vm)
        {
            for (var i = 0; i < _tabToggles.Count; i++)
            {
                var toggle = _tabToggles[i];
                var part = ViewConstants.BodyTabIndex[i];
                toggle.Label = part.Format();
                DataContextDisposables.Add(toggle.IsOnChanged.Subscribe(isOn =>
                {
                    ChangeTab(vm, part, isOn);
                }));

                DataContextDisposables.Add(toggle.GetComponent<DramaFocusUIView>().Click.Subscribe(_ =>
                {
                    toggle.IsOn = true;
                }));
            }
        }

        /// <summary>
        /// Hand has no case of its own, so it falls to the default together with any other unlisted
        /// part.
        /// </summary>
        CommonToggle GetTab(BodyPart part)
        {
            switch (part)
            {
                default: return HandTab;
                case BodyPart.Head: return HeadTab;
                case BodyPart.Body: return BodyTab;
                case BodyPart.Legs: return LegsTab;
                case BodyPart.Accessory: return AccessoryTab;
            }
        }

        void ChangeTab(SmithyCraftEquipmentSelectionPageModel vm, BodyPart part, bool isOn)
        {
            if (isOn)
                vm.SelectedTab = part;
        }

        /// <summary>
        /// GetAllAbilities is passed as a method group and is not called here, and the dialog opens
        /// on the tab that is currently selected.
        /// </summary>
        IEnumerator ShowFilterAbilitiesDialogIterator(SmithyCraftEquipmentSelectionPageModel value)
        {
            var model = new FilterAbilitiesDialogModel(value.GetAllAbilities, null, value.SelectedTab, true, true, ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEquipment);
            // The condition searched for is pushed to AwaitSearch.
            yield return this.SearchByFilterAbilitiesDialog(model, _search.OnNext);
        }

        /// <summary>
        /// When this turns a tab on, that tab's IsOnChanged handler writes the same part back to
        /// SelectedTab through ChangeTab.
        /// </summary>
        void SetSelectedTab(BodyPart value)
        {
            GetTab(value).IsOn = true;
        }

        /// <summary>
        /// A null or empty array shows a message that names the selected tab's body part, and any
        /// content clears that message. In both cases the array, possibly null, becomes the list's
        /// data context. The message path reads ViewModel directly.
        /// </summary>
        void SetContentModels(SmithyCraftEquipmentSelectionContentModel[] value)
        {
            _contentListText.text = value.EmptyIfNull().Any()
                ? string.Empty
                : string.Format(TermDefinition_SmithyCraftEquipmentSelectionView.NoEquipmentThatCanBeCraftedFormat, ViewModel.SelectedTab.Format());
            _contentListView.DataContext = value;
        }

        void SetViewPosition(float? value)
        {
            _scrollManager.SetVerticalNormalizedPosition(value);
        }

        /// <summary>
        /// Completes with the recipe of the first item clicked after the call. The clicked item is
        /// cast to SmithyCraftEquipmentSelectionContentModel.
        /// </summary>
        public Task<EquipmentRecipeMaster> AwaitClick(CancellationToken ct)
        {
            return _contentListView.ItemClicked.ToFirstTask(ct)
                .OnSuccess(x => ((SmithyCraftEquipmentSelectionContentModel)x.EventArgs.Item).Info.Recipe);
        }

        public Task AwaitEquipmentSeriesButtonClick(CancellationToken ct)
        {
            return _seriesButton.Click.ToFirstTask(ct);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }

        public Task<AbilityFilterCondition> AwaitSearch(CancellationToken ct)
        {
            return _search.ToFirstTask(ct);
        }

        /// <summary>
        /// Saves the scroll position so that the next render of the same view model reopens at it.
        /// </summary>
        public void Dispose()
        {
            if (ViewModel != null)
                ViewModel.ViewPosition = _scrollManager.VerticalNormalizedPosition;
        }
    }

    /// <summary>
    /// A thin page that gives its data context to SmithyCraftEquipmentView and forwards SetState
    /// and each await to it.
    /// </summary>
    public class SmithyCraftEquipmentPage : PageViewBase<MainScene>
    {
        #region mappings

        [SerializeField]
        SmithyCraftEquipmentView _smithyCraftEquipmentView;

        #endregion

        /// <summary>
        /// Assigns the data context and finishes at once.
        /// </summary>
        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            _smithyCraftEquipmentView.DataContext = DataContext;
            yield break;
        }

        internal void SetState(int value)
        {
            _smithyCraftEquipmentView.SetState(value);
        }

        public Task<CraftEquipmentActionType> AwaitCraftStart(CancellationToken ct)
        {
            return _smithyCraftEquipmentView.AwaitCraftStart(ct);
        }

        public Task AwaitComparison(CancellationToken ct)
        {
            return _smithyCraftEquipmentView.AwaitComparisonClick(ct);
        }

        public Task AwaitSellEquipment(CancellationToken ct)
        {
            return _smithyCraftEquipmentView.AwaitSellEquipment(ct);
        }

        public Task<int> AwaitSelectMaterial(CancellationToken ct)
        {
            return _smithyCraftEquipmentView.AwaitSelectMaterial(ct);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _smithyCraftEquipmentView.AwaitReturn(ct);
        }
    }
}
