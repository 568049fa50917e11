/*
 * Lists equipment recipes that can be evolved, grouped by body part through five tab toggles, and
 * binds them to a SmithyEquipmentEvolutionSelectionPageModel. Model binding follows the same
 * pattern as the other smithy pages: the model is applied at start and on each DataContext change,
 * then updated through property notifications. Turning a tab on writes its body part into the
 * model, and the model's SelectedPart in turn turns on the matching tab. The sort result is
 * written back to the model. The filter result is not written to the model; it is published on a
 * subject that AwaitSearch callers observe. AwaitReturn, AwaitSearch and AwaitEquipmentClick each
 * complete on the first matching event after they are called.
 */
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using I2.Loc;
using System.Collections;

namespace Belsavio.Pages.Smithy
{
    [DataContextType(typeof(SmithyEquipmentEvolutionSelectionPageModel))]
    public class SmithyEquipmentEvolutionSelectionPage : PageViewBase<MainScene>, IDisposable, IComposite, IDataContextType, IDialogUser, IHelpDialogUser, ISortDialogUser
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

        /// <summary>
        /// The order matters: entries are paired by index with ViewConstants.BodyTabIndex and read
        /// through the fixed accessors at indices 0 to 4, so at least five toggles are needed.
        /// </summary>
        [SerializeField]
        List<CommonToggle> _tabToggles;

        [SerializeField]
        CommonButton _returnButton;

        #region DataContext

        Type IDataContextType.DataContextType
        {
            get { return typeof(SmithyEquipmentEvolutionSelectionPageModel); }
        }

        public SmithyEquipmentEvolutionSelectionPageModel ViewModel
        {
            get { return (SmithyEquipmentEvolutionSelectionPageModel)DataContext; }
        }

        #endregion

        /// <summary>
        /// Same binding flow as the filtered selection page, with the selected body part applied as
        /// well.
        /// </summary>
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                // DataContext更新時にセット
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                // If the model gives no part, the enum value zero is used. GetTab sends any part
                // it does not list to HandTab.
                SetSelectedPart(ViewModel?.SelectedPart ?? 0);
                SetViewPosition(ViewModel?.ViewPosition);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // 監視対象にプロパティが変更された時の通知
                switch (value.EventArgs.PropertyName)
                {
                    case "ContentModels":
                        SetContentModels(ViewModel?.ContentModels);
                        break;
                    case "SelectedPart":
                        SetSelectedPart(ViewModel?.SelectedPart ?? 0);
                        break;
                    case "CurrentSort":
                        break;
                    case "ViewPosition":
                        SetViewPosition(ViewModel?.ViewPosition);
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetSelectedPart(ViewModel?.SelectedPart ?? 0);
                SetViewPosition(ViewModel?.ViewPosition);
            }
        }

        /// <summary>
        /// These fixed indices must match the order of the tab toggles set up in the inspector.
        /// </summary>
        CommonToggle HandTab { get { return _tabToggles[0]; } }
        CommonToggle HeadTab { get { return _tabToggles[1]; } }
        CommonToggle BodyTab { get { return _tabToggles[2]; } }
        CommonToggle LegsTab { get { return _tabToggles[3]; } }
        CommonToggle AccessoryTab { get { return _tabToggles[4]; } }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
            _titleText.text = ScriptLocalization.TermDefinition_Common.EquipmentEvolution;
            _sortButton.Label = ScriptLocalization.TermDefinition_Common.Sort;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

            HandTab.GetComponent<DramaFocusUIView>().Name = "HandTab";
            HeadTab.GetComponent<DramaFocusUIView>().Name = "HeadTab";
            BodyTab.GetComponent<DramaFocusUIView>().Name = "BodyTab";
            LegsTab.GetComponent<DramaFocusUIView>().Name = "LegsTab";
            AccessoryTab.GetComponent<DramaFocusUIView>().Name = "AccessoryTab";

            _returnButton.Sound = SoundEffectNames.Cancel;
        }

        /// <summary>
        /// Tab subscriptions are created before the button subscriptions, and all of them are added
        /// to DataContextDisposables for this model.
        /// </summary>
        void SetBindingThis(SmithyEquipmentEvolutionSelectionPageModel value)
        {
            // 一覧表示切り替え
            InitializeToggles(value);

            // ソートダイアログ表示
            DataContextDisposables.Add(_sortButton.Click.Subscribe(() =>
                ShowSortDialogIterator(value).FireAndForget()));

            // フィルタダイアログ表示
            DataContextDisposables.Add(_searchButton.Click.Subscribe(() =>
                ShowFilterAbilitiesDialogIterator(value).StartCoroutine().FireAndForget()));
        }

        /// <summary>
        /// Both hand parts select the same HandTab. If turning it on raises IsOnChanged, ChangeTab
        /// writes the part paired with that tab back to the model, and that part can differ from
        /// value.
        /// </summary>
        void SetSelectedPart(BodyPart value)
        {
            GetTab(value).IsOn = true;
        }

        void SetContentModels(SmithyCraftEquipmentSelectionContentModel[] value)
        {
            // A null or empty array shows the localized "no evolvable equipment" message,
            // formatted with the selected part; any item clears the text. For example, zero items
            // for Head shows the message with Head's format, while three items show "". This line
            // reads ViewModel directly, so it assumes a model is bound.
            _contentListText.text = value.EmptyIfNull().Any() ? string.Empty :
                string.Format(ScriptLocalization.TermDefinition_SmithyEquipmentEvolutionSelectionPage.NoEvolvableEquipmentFormat, ViewModel.SelectedPart.Format());
            _contentListView.DataContext = value;
        }

        void SetViewPosition(float? value)
        {
            _scrollManager.SetVerticalNormalizedPosition(value);
        }

        /// <summary>
        /// Declaring toggle and part inside the loop gives each closure its own pair. For example,
        /// tab 2 always reports ViewConstants.BodyTabIndex[2], not the last loop value.
        /// </summary>
        void InitializeToggles(SmithyEquipmentEvolutionSelectionPageModel vm)
        {
            for (var i = 0; i < _tabToggles.Count; i++)
            {
                var toggle = _tabToggles[i];
                var part = ViewConstants.BodyTabIndex[i];

                toggle.Label = part.Format();

                // Only turning a tab on changes the model; the off event from the previously
                // selected tab is ignored.
                DataContextDisposables.Add(toggle.IsOnChanged.Subscribe(isOn =>
                {
                    ChangeTab(vm, part, isOn);
                }));

                // A click reported by the tab's DramaFocusUIView is turned into IsOn = true, so it
                // goes through the same IsOnChanged path as a direct toggle.
                DataContextDisposables.Add(toggle.GetComponent<DramaFocusUIView>().Click.Subscribe(_ =>
                {
                    toggle.IsOn = true;
                }));
            }
        }

        CommonToggle GetTab(BodyPart part)
        {
            switch (part)
            {
                case BodyPart.LeftHand: case BodyPart.RightHand: return HandTab;
                case BodyPart.Head: return HeadTab;
                case BodyPart.Body: return BodyTab;
                case BodyPart.Legs: return LegsTab;
                case BodyPart.Accessory: return AccessoryTab;
                default: return HandTab;
            }
        }

        void ChangeTab(
            SmithyEquipmentEvolutionSelectionPageModel vm,
            BodyPart part,
            bool isOn)
        {
            if (isOn)
                vm.SelectedPart = part;
        }

        /// <summary>
        /// Unlike the filtered page, this dialog is tied to the page's NavigationToken. A null
        /// result keeps the current sort.
        /// </summary>
        Task ShowSortDialogIterator(SmithyEquipmentEvolutionSelectionPageModel value)
        {
            return this.ShowSortDialog(
                SortLocation.SmithyEquipmentEvolution,
                value.CurrentSort,
                NavigationToken).OnSuccess(result =>
                {
                    if (result != null)
                    {
                        value.CurrentSort = result;
                    }
                });
        }

        /// <summary>
        /// The dialog opens with no preset ability codes and is limited to the currently selected
        /// body part.
        /// </summary>
        IEnumerator ShowFilterAbilitiesDialogIterator(SmithyEquipmentEvolutionSelectionPageModel vm)
        {
            var template = new FilterAbilitiesDialogModel(vm.GetAllAbilities, null, vm.SelectedPart, true, true, ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEquipment);

            var t = this.ShowFilterAbilitiesDialog(template, NavigationToken);
            yield return t.AsCoroutine();

            var result = t.Result;

            if (result.IsValid)
            {
                // The condition goes only to whoever is awaiting AwaitSearch; this page does not
                // change the model or the list with it.
                _search.OnNext(result);
            }
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// A plain Subject keeps no past values, so a search result published while nobody is
        /// awaiting AwaitSearch is lost.
        /// </summary>
        ISubject<AbilityFilterCondition> _search = new Subject<AbilityFilterCondition>();

        public Task<AbilityFilterCondition> AwaitSearch(CancellationToken ct)
        {
            return _search.ToFirstTask(ct);
        }

        /// <summary>
        /// Resolves to the recipe of the first clicked item; an item of any other model type makes
        /// the cast throw.
        /// </summary>
        public Task<EquipmentRecipeMaster> AwaitEquipmentClick(CancellationToken ct)
        {
            return _contentListView.ItemClicked.ToFirstTask(ct)
                .OnSuccess(x => ((SmithyCraftEquipmentSelectionContentModel)x.EventArgs.Item).Info.Recipe);
        }

        /// <summary>
        /// Saves the scroll offset into the model so that the next binding restores it, provided a
        /// model is bound.
        /// </summary>
        public void Dispose()
        {
            if (ViewModel != null)
                ViewModel.ViewPosition = _scrollManager.VerticalNormalizedPosition;
        }
    }
}
