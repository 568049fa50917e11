/*
 * Drives the page where an equipment-suite symbol is chosen: three category tabs, a symbol list
 * and an ability summary bound to a ValiantEquipmentSuiteSymbolSelectionPageModel. Switching a tab
 * on calls the model's ChangeCategory. Clicking an unselected symbol starts a coroutine that
 * awaits ChangeEquipmentSuiteSymbolAsync and then raises _onSymbolChanged, which
 * AwaitSymbolChanged exposes to the caller. Content and ability lists are re-applied on
 * data-context change, on their property notifications, and once at start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Belsavio.DataModels;
using WelneLio;
using UnityEngine;
using UnityEngine.UI;
using TaskNavigation.Behaviours;
using UniRx;
using WelneLio.UI.Controls;
using System.Threading;

namespace Belsavio.Pages.Valiant
{
    using GeneratedCommon;
    using GeneratedCommon.Tasks;

    [DataContextType(typeof(ValiantEquipmentSuiteSymbolSelectionPageModel))]
    public class ValiantEquipmentSuiteSymbolSelectionPage : PageViewBase<MainScene>, IDataContextType
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _abilityHeaderText;
        [SerializeField]
        private Text _abilityListText;
        [SerializeField]
        private ListView _abilityListView;
        [SerializeField]
        private Text _symbolHeaderText;
        [SerializeField]
        private ListView _contentListView;
        /// <summary>
        /// Read by position through WarTab, CityTab and FieldBossTab, so the serialized list must
        /// hold at least three toggles in that order.
        /// </summary>
        [SerializeField]
        private List<CommonToggle> _tabToggles;
        [SerializeField]
        private CommonButton _returnButton;

        private CommonToggle WarTab => _tabToggles[0];
        private CommonToggle CityTab => _tabToggles[1];
        private CommonToggle FieldBossTab => _tabToggles[2];

        /// <summary>
        /// Raised only at the end of ChangeEquipmentSuiteSymbolIterator, after the model's change
        /// call has been yielded.
        /// </summary>
        private Subject<Null> _onSymbolChanged = new Subject<Null>();

        Type IDataContextType.DataContextType => typeof(ValiantEquipmentSuiteSymbolSelectionPageModel);

        public new ValiantEquipmentSuiteSymbolSelectionPageModel ViewModel => (ValiantEquipmentSuiteSymbolSelectionPageModel)DataContext;

        /// <summary>
        /// Binding runs before the localized labels are set; the three tab labels follow the War,
        /// City and FieldBoss order of the toggles.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteSymbolSelectionPage.PageTitle;
            _abilityHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteSymbolSelectionPage.EquipmentAbilitySummary;
            _symbolHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteSymbolSelectionPage.SymbolSelection;
            WarTab.Label = I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteSymbolSelectionPage.War;
            CityTab.Label = I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteSymbolSelectionPage.Foundation;
            FieldBossTab.Label = I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteSymbolSelectionPage.MonsterSlain;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // The handlers bound below capture the model, so nothing is bound for a null
                // context.
                if (ViewModel == null) { return; }
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetAbilityContentModels(ViewModel?.AbilityContentModels);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ValiantEquipmentSuiteSymbolSelectionPageModel.SelectedCategoryType):
                        break;
                    case nameof(ValiantEquipmentSuiteSymbolSelectionPageModel.ContentModels):
                        SetContentModels(ViewModel?.ContentModels);
                        break;
                    case nameof(ValiantEquipmentSuiteSymbolSelectionPageModel.AbilityContentModels):
                        SetAbilityContentModels(ViewModel?.AbilityContentModels);
                        break;
                    default:
                        break;
                }
            });

            // Applies a view model that was assigned before OnStart subscribed, by the same
            // sequence as the data-context handler.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
                SetAbilityContentModels(ViewModel?.AbilityContentModels);
            }
        }

        private void SetBindingThis(ValiantEquipmentSuiteSymbolSelectionPageModel value)
        {
            // Each tab's handler is attached before the target tab is switched on, so that switch
            // can reach ChangeTab and the model if the toggle raises IsOnChanged for it.
            InitializeTab(value, EquipmentSuiteSymbolCategoryType.War);
            InitializeTab(value, EquipmentSuiteSymbolCategoryType.City);
            InitializeTab(value, EquipmentSuiteSymbolCategoryType.FieldBoss);

            UnityEngine.Debug.Log(value.TargetCategoryType);
            var categoryToggle = GetCategoryToggle(value.TargetCategoryType);

            categoryToggle.IsOn = true;

            DataContextDisposables.Add(_contentListView.ItemClicked.Subscribe<ValiantEquipmentSuiteSymbolContentModel>(x =>
            {
                // Clicking the symbol that is already selected does nothing. A symbol with no
                // Master passes a null id to the model.
                if (!x.IsSelected)
                {
                    var id = x.Master?.Id;

                    TaskHelper.StartCoroutine(ChangeEquipmentSuiteSymbolIterator(value, id)).FireAndForget();
                }
            }));
        }

        private void InitializeTab(ValiantEquipmentSuiteSymbolSelectionPageModel model, EquipmentSuiteSymbolCategoryType type)
        {
            // The handler goes into DataContextDisposables and captures model, so it calls the
            // model that was bound at the time.
            var categoryToggle = GetCategoryToggle(type);

            DataContextDisposables.Add(categoryToggle.IsOnChanged.Subscribe(isOn =>
            {
                ChangeTab(model, type, isOn);
            }));
        }

        private CommonToggle GetCategoryToggle (EquipmentSuiteSymbolCategoryType type)
        {
            switch (type)
            {
                case EquipmentSuiteSymbolCategoryType.War:
                    return WarTab;
                case EquipmentSuiteSymbolCategoryType.City:
                    return CityTab;
                case EquipmentSuiteSymbolCategoryType.FieldBoss:
                    return FieldBossTab;
            }

            // Any category outside the three cases falls back to the War tab.
            return WarTab;
        }

        private void ChangeTab(ValiantEquipmentSuiteSymbolSelectionPageModel model, EquipmentSuiteSymbolCategoryType type, bool isOn)
        {
            // The off event of the tab being left is ignored, so only the tab switched on drives
            // ChangeCategory.
            if (isOn)
            {
                model.ChangeCategory(type);
            }
        }

        private void SetContentModels(ValiantEquipmentSuiteSymbolContentModel[] value)
        {
            _contentListView.DataContext = value;
        }

        private void SetAbilityContentModels(AbilityContentModel[] value)
        {
            // A null or empty ability array shows the localized "None" text and an empty list. Any
            // entries clear that text so only the list shows.
            _abilityListText.text = value.EmptyIfNull().Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_Common.None;
            _abilityListView.DataContext = value;
        }

        /// <summary>
        /// Yields the model's change step, then signals subscribers. How the yielded value is
        /// awaited depends on TaskHelper.StartCoroutine, which runs this iterator.
        /// </summary>
        private System.Collections.IEnumerator ChangeEquipmentSuiteSymbolIterator(ValiantEquipmentSuiteSymbolSelectionPageModel model, int? id)
        {
            yield return model.ChangeEquipmentSuiteSymbolAsync(id);

            _onSymbolChanged.OnNext(null);
        }

        public Task AwaitSymbolChanged(CancellationToken ct)
        {
            // Wraps the change signal as a Task through ToFirstTask. Subject keeps no history, so
            // a change raised before this call is not seen.
            return _onSymbolChanged.ToFirstTask(ct);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // Resolves from the return button's Click stream through ToFirstTask, with no model
            // call involved.
            return _returnButton.Click.ToFirstTask(ct);
        }
    }
}
