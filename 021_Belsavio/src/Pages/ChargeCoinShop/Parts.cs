/*
 * Builds and shows the coin shop's hero ability filter. A dialog model holds two type toggles
 * (core or hero ability) and one toggle per ability, a view draws each type toggle, and a separate
 * result object hands the chosen condition back to whoever opened the dialog. On its first attach
 * the dialog model applies any earlier condition, builds the toggles and enables only the
 * abilities of the selected type. After that it recomputes whether search is allowed each time any
 * toggle raises a property change. The same file also holds the paid and free gold breakdown
 * dialog with its model, and a view that fills the purchase limit notice with localized text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// Models the filter dialog; its toggle arrays stay null until OnFirstAttaching builds them, so
    /// the public members that read them are only usable after the first attach.
    /// </summary>
    public class ChargeCoinShopHeroAbilityFilterDialogModel : WelneLio.ComponentModel.DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// The dictionary maps each ability type to the abilities shown for it and must hold an
        /// entry for Any, since the full toggle list is built from that entry; selectedAbilities is
        /// copied to an array here, so later changes to the passed sequence are not seen.
        /// </summary>
        public ChargeCoinShopHeroAbilityFilterDialogModel(Dictionary<HeroAbilityType, IEnumerable<Belsavio.DataModels.AbilityDisplayMaster>> abilities,
                                                                         IEnumerable<Belsavio.DataModels.AbilityCode> selectedAbilities, HeroAbilityType selectedAbilityType)
        {
            _abilities = abilities;
            _selectedAbilities = selectedAbilities.ToArray();
            _selectedAbilityType = selectedAbilityType;
        }

        private static readonly PropertyChangedEventArgs IsSearchButtonEnabledProperty = new PropertyChangedEventArgs(nameof(IsSearchButtonEnabled));
        /// <summary>
        /// Holds a snapshot of CanSearch for the view to bind to; it is refreshed on first attach
        /// and on every property change of any type or ability toggle, not computed when read.
        /// </summary>
        public bool IsSearchButtonEnabled
        {
            get { return _value.IsSearchButtonEnabled; }
            set { SetProperty(ref _value.IsSearchButtonEnabled, value, IsSearchButtonEnabledProperty); }
        }

        private static readonly PropertyChangedEventArgs HeroAbilityTypeToggleContentModelsProperty = new PropertyChangedEventArgs(nameof(HeroAbilityTypeToggleContentModels));
        public ChargeCoinShopHeroAbilityToggleContentModel[] HeroAbilityTypeToggleContentModels
        {
            get { return _value.HeroAbilityTypeToggleContentModels; }
            set { SetProperty(ref _value.HeroAbilityTypeToggleContentModels, value, HeroAbilityTypeToggleContentModelsProperty); }
        }

        private static readonly PropertyChangedEventArgs AbilityModelsProperty = new PropertyChangedEventArgs(nameof(AbilityModels));
        /// <summary>
        /// One toggle per ability of the Any entry, in display order; the same array is kept for
        /// the dialog's life, and only each toggle's IsEnabled changes when the type changes.
        /// </summary>
        public AbilityToggleContentModel[] AbilityModels
        {
            get { return _value.AbilityModels; }
            set { SetProperty(ref _value.AbilityModels, value, AbilityModelsProperty); }
        }

        /// <summary>
        /// True only when a type is selected and at least one ability toggle is both enabled and
        /// selected; for example, with HeroAbility selected and the only selected ability missing
        /// from the HeroAbility list, that toggle is disabled and search stays off.
        /// </summary>
        private bool CanSearch
        {
            get
            {
                return SelectedAbilityType != HeroAbilityType.Any
                        && AbilityModels.Where(x => x.IsEnabled).Any(x => x.IsSelected);
            }
        }
        /// <summary>
        /// Reads the first selected type toggle; Enumerable.First throws InvalidOperationException
        /// when no toggle is selected, so exactly one should stay selected.
        /// </summary>
        public HeroAbilityType SelectedAbilityType { get { return HeroAbilityTypeToggleContentModels.First(x => x.IsSelected).HeroAbilityType; } }
        /// <summary>
        /// Backing store for the notifying properties, so SetProperty can compare and assign each
        /// field through a ref.
        /// </summary>
        private struct NotifyRecord
        {
            public bool IsSearchButtonEnabled;
            public ChargeCoinShopHeroAbilityToggleContentModel[] HeroAbilityTypeToggleContentModels;
            public AbilityToggleContentModel[] AbilityModels;
        }

        private NotifyRecord _value;
        /// <summary>
        /// Abilities to show as selected; set by the constructor and replaced by ApplyCondition
        /// before the toggles are built.
        /// </summary>
        private Belsavio.DataModels.AbilityCode[] _selectedAbilities;
        /// <summary>
        /// Type toggle to start selected; likewise replaced by a valid Condition.
        /// </summary>
        private HeroAbilityType _selectedAbilityType;
        private Dictionary<HeroAbilityType, IEnumerable<Belsavio.DataModels.AbilityDisplayMaster>> _abilities;

        /// <summary>
        /// Gives null for a type the dictionary has no entry for.
        /// </summary>
        private IEnumerable<Belsavio.DataModels.AbilityDisplayMaster> _getAbilities(HeroAbilityType abilityType)
        {
            return _abilities.GetValueOrDefault(abilityType);
        }

        /// <summary>
        /// The order matters: ApplyCondition must run before the toggles are built so they pick up
        /// an earlier condition, the ability toggles must exist before UpdateAbilities sets their
        /// IsEnabled, and the subscriptions come last so the setup itself does not fire them.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            ApplyCondition();
            HeroAbilityTypeToggleContentModels = CreateHeroAbilityTypeToggleContentModels(_selectedAbilityType);
            AbilityModels = CreateAbilityToggleContentModels();
            UpdateAbilities();
            IsSearchButtonEnabled = CanSearch;
            SubscribeHeroAbilityTypeSelectChanged();
            SubscribeAbilitySelectChanged();
        }

        /// <summary>
        /// Each subscription goes into Disposables, so it ends when the model is disposed; any
        /// property change of a toggle, not only IsSelected, triggers the recompute.
        /// </summary>
        private void SubscribeHeroAbilityTypeSelectChanged()
        {
            foreach (var model in HeroAbilityTypeToggleContentModels)
            {
                Disposables.Add(model.PropertyChangedAsObservable().Subscribe(_ =>
                {
                    IsSearchButtonEnabled = CanSearch;
                }));
            }
        }

        private void SubscribeAbilitySelectChanged()
        {
            foreach (var model in AbilityModels)
            {
                Disposables.Add(model.PropertyChangedAsObservable().Subscribe(_ =>
                {
                    IsSearchButtonEnabled = CanSearch;
                }));
            }
        }

        /// <summary>
        /// Sorts by Order, with a missing Order treated as Int32.MaxValue, then by code value; for
        /// example Orders 2, none and 1 come out as 1, 2, none, and Index is the position after
        /// sorting, here 0, 1 and 2.
        /// </summary>
        private AbilityToggleContentModel[] CreateAbilityToggleContentModels()
        {
            return _getAbilities(HeroAbilityType.Any)
                                .OrderBy(x => x.Order ?? Int32.MaxValue)
                                .ThenBy(x => x.Code.Value)
                                .Select((a, index) => new AbilityToggleContentModel(a, IsSelectedAbility(a, _selectedAbilities))
                                {
                                    Index = index
                                })
                                .ToArray();
        }

        /// <summary>
        /// Enables a toggle only when its code appears in the selected type's list; selection is
        /// left untouched, so a disabled toggle can stay selected but no longer counts for
        /// CanSearch. SwitchToggle does not call this, so a caller switching type must call it
        /// afterwards.
        /// </summary>
        public void UpdateAbilities()
        {
            var enableAbilityCodes = new HashSet<Belsavio.DataModels.AbilityCode>(_getAbilities(SelectedAbilityType).Select(x => x.Code));
            foreach (var model in AbilityModels)
            {
                model.IsEnabled = enableAbilityCodes.Contains(model.AbilityDisplay.Code);
            }
        }

        /// <summary>
        /// A null list means nothing starts selected.
        /// </summary>
        private bool IsSelectedAbility(Belsavio.DataModels.AbilityDisplayMaster master, Belsavio.DataModels.AbilityCode[] defaultAbilities)
        {
            if (defaultAbilities == null)
            {
                return false;
            }
            return defaultAbilities.Contains(master.Code);
        }

        /// <summary>
        /// Selects the toggle of the given type and clears the other; a type with no toggle, such
        /// as Any, clears both, after which SelectedAbilityType throws. Each changed toggle
        /// notifies, which refreshes IsSearchButtonEnabled.
        /// </summary>
        public void SwitchToggle(HeroAbilityType abilityType)
        {
            foreach (var model in HeroAbilityTypeToggleContentModels)
            {
                model.IsSelected = model.HeroAbilityType == abilityType;
            }
        }

        /// <summary>
        /// Builds the two type toggles, core first, with only the one equal to selected turned on;
        /// if selected is neither type, none is on.
        /// </summary>
        private ChargeCoinShopHeroAbilityToggleContentModel[] CreateHeroAbilityTypeToggleContentModels(HeroAbilityType selected)
        {
            return new[]
                   {
                       HeroAbilityType.CoreAbility,
                       HeroAbilityType.HeroAbility,
                   }
                   .Select(x => new ChargeCoinShopHeroAbilityToggleContentModel(x, x == selected))
                   .ToArray();
        }

        /// <summary>
        /// The dialog of a coin shop valiant page: the abilities of the heroes the shop shows, none
        /// selected and the core abilities first, unless Condition is given a search made before.
        /// The two options of the pages' filter call are not in this dialog; both pages pass false.
        /// </summary>
        public ChargeCoinShopHeroAbilityFilterDialogModel(DialogModelFactory factory, bool optionA, bool optionB)
            : this(new ChargeCoinShopGroupModel(factory.Game).GetVisibleAbilityDisplayMasters(), Enumerable.Empty<Belsavio.DataModels.AbilityCode>(), HeroAbilityType.CoreAbility)
        {
        }

        /// <summary>
        /// The condition to show selected; set before the dialog is shown.
        /// </summary>
        public System.Runtime.CompilerServices.StrongBox<HeroAbilityFilterCondition> Condition { get; } = new System.Runtime.CompilerServices.StrongBox<HeroAbilityFilterCondition>();

        /// <summary>
        /// The search made in the dialog.
        /// </summary>
        public ChargeCoinShopHeroAbilityFilterModel FilterModel { get; } = new ChargeCoinShopHeroAbilityFilterModel();

        /// <summary>
        /// A valid Condition replaces the selection given to the constructor.
        /// </summary>
        private void ApplyCondition()
        {
            // An invalid condition leaves the constructor's selection in place; this runs on the
            // first attach, so Condition must be set before then to have any effect.
            if (!Condition.Value.IsValid)
            {
                return;
            }
            _selectedAbilityType = Condition.Value.SelectedHeroAbilityType;
            _selectedAbilities = Condition.Value.AbilityCodes.ToArray();
        }
    }

    /// <summary>
    /// The outcome of one ability filter dialog: OnSearch gives the condition of its search, also to
    /// a subscriber that comes after it, and ends with none when the dialog closed without a search.
    /// </summary>
    public class ChargeCoinShopHeroAbilityFilterModel
    {
        /// <summary>
        /// AsyncSubject sends only the last value given before completion, and sends that value, or
        /// just the completion, to subscribers that arrive later as well.
        /// </summary>
        private readonly System.Reactive.Subjects.AsyncSubject<HeroAbilityFilterCondition> _onSearch = new System.Reactive.Subjects.AsyncSubject<HeroAbilityFilterCondition>();

        public IObservable<HeroAbilityFilterCondition> OnSearch { get { return _onSearch; } }

        /// <summary>
        /// Ends OnSearch with the condition when it is a search (some ability chosen), else with none.
        /// </summary>
        public void Close(HeroAbilityFilterCondition result)
        {
            // An invalid result completes the stream with no value, which subscribers read as the
            // dialog closing without a search.
            if (result.IsValid)
            {
                _onSearch.OnNext(result);
            }
            _onSearch.OnCompleted();
        }
    }

    /// <summary>
    /// View of one type toggle: it draws the label, the checkmark and the enabled look from its
    /// model and redraws each of them when the model notifies.
    /// </summary>
    [DataContextType(typeof(ChargeCoinShopHeroAbilityToggleContentModel))]
    [RequireComponent(typeof(Button))]
    public class ChargeCoinShopHeroAbilityToggleContent : CommonTangibleView, IDataContextType
    {
        [SerializeField] private UnityEngine.CanvasGroup _contentCanvasGroup = null;
        [SerializeField] private UnityEngine.UI.Text _labelText = null;
        [SerializeField] private UnityEngine.UI.Image _checkmarkImage = null;

        public ChargeCoinShopHeroAbilityToggleContent() { }

        Type IDataContextType.DataContextType { get { return typeof(ChargeCoinShopHeroAbilityToggleContentModel); } }

        /// <summary>
        /// Explicit cast, so a DataContext of another type throws InvalidCastException, while a
        /// null DataContext gives null.
        /// </summary>
        public ChargeCoinShopHeroAbilityToggleContentModel ViewModel { get { return (ChargeCoinShopHeroAbilityToggleContentModel)DataContext; } }

        /// <summary>
        /// Subscribes to data context swaps and to source property changes, then draws once from
        /// the current model, so that a model already in place when Start runs is shown.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == default(ChargeCoinShopHeroAbilityToggleContentModel)) { return; }
                SetDisplayName(ViewModel == null ? default(string) : ViewModel.DisplayName);
                SetIsEnabled(ViewModel == null ? default(bool) : ViewModel.IsEnabled);
                SetIsSelected(ViewModel == null ? default(bool) : ViewModel.IsSelected);
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // The type never changes after construction, so it needs no redraw.
                    case "HeroAbilityType": { break; }
                    case "DisplayName": { SetDisplayName(ViewModel == null ? default(string) : ViewModel.DisplayName); break; }
                    case "IsEnabled": { SetIsEnabled(ViewModel == null ? default(bool) : ViewModel.IsEnabled); break; }
                    case "IsSelected": { SetIsSelected(ViewModel == null ? default(bool) : ViewModel.IsSelected); break; }
                }
            });
            if (ViewModel != default(ChargeCoinShopHeroAbilityToggleContentModel))
            {
                SetDisplayName(ViewModel == null ? default(string) : ViewModel.DisplayName);
                SetIsEnabled(ViewModel == null ? default(bool) : ViewModel.IsEnabled);
                SetIsSelected(ViewModel == null ? default(bool) : ViewModel.IsSelected);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            // Runs after the base start logic, so the bindings are set up only once the view has
            // started.
            OnStart();
        }

        private void SetDisplayName(string value)
        {
            _labelText.text = value;
        }

        /// <summary>
        /// A disabled toggle stops taking input and is drawn at half opacity; enabling it restores
        /// full opacity.
        /// </summary>
        private void SetIsEnabled(bool value)
        {
            IsEnabled = value;
            _contentCanvasGroup.interactable = value;
            _contentCanvasGroup.alpha = value ? 1.0f : 0.5f;
        }

        private void SetIsSelected(bool value)
        {
            _checkmarkImage.gameObject.SetActive(value);
        }
    }
    /// <summary>
    /// Model of one type toggle; only IsSelected notifies, while the name, the type and the enabled
    /// flag are fixed by the constructor.
    /// </summary>
    public class ChargeCoinShopHeroAbilityToggleContentModel : GeneratedCommon.Data.BindableBase
    {
        private NotifyRecord _value;

        public ChargeCoinShopHeroAbilityToggleContentModel(HeroAbilityType heroAbilityType, bool isSelected = false, bool isEnabled = true)
        {
            // HeroAbility gets the hero ability term; every other type, Any included, gets the
            // core ability term.
            DisplayName = heroAbilityType == HeroAbilityType.HeroAbility ? I2.Loc.ScriptLocalization.TermDefinition_ValiantStatusInfoContent.HeroAbility : I2.Loc.ScriptLocalization.TermDefinition_ValiantStatusView.CoreAbility;
            HeroAbilityType = heroAbilityType;
            IsSelected = isSelected;    // ReSharper disable VirtualMemberCallInConstructor
            IsEnabled = isEnabled;
        }

        public HeroAbilityType HeroAbilityType { get; private set; }
        public string DisplayName { get; private set; }
        public bool IsEnabled { get; private set; }

        private static readonly PropertyChangedEventArgs IsSelectedProperty = new PropertyChangedEventArgs(nameof(IsSelected));
        public bool IsSelected
        {
            get { return _value.IsSelected; }
            set { SetProperty(ref _value.IsSelected, value, IsSelectedProperty); }
        }

        private struct NotifyRecord
        {
            public bool IsSelected;
        }
    }

    /// <summary>
    /// Dialog that shows paid, free and total gold and, when a purchase limit applies, how much was
    /// bought this month and how much is left.
    /// </summary>
    [DataContextType(typeof(ChargeCoinShopPurchaseDetailDialogModel))]
    public class ChargeCoinShopPurchaseDetailDialog : DialogBase, IDataContextType
    {
        [UnityEngine.SerializeField] private UnityEngine.UI.Text _titleText;
        [UnityEngine.SerializeField] private UnityEngine.UI.Text _messageText;
        [UnityEngine.SerializeField] private List<UnityEngine.UI.Text> _detailLabelTexts;
        [UnityEngine.SerializeField] private List<UnityEngine.UI.Text> _detailValueTexts;
        [UnityEngine.SerializeField] private UnityEngine.GameObject _purchaseLimitGroup;
        [UnityEngine.SerializeField] private UnityEngine.UI.Text _ammountLabelText;
        [UnityEngine.SerializeField] private UnityEngine.UI.Text _ammountValueText;
        [UnityEngine.SerializeField] private UnityEngine.UI.Text _noticeHeaderText;
        [UnityEngine.SerializeField] private UnityEngine.UI.Text _noticeDetailText;
        [UnityEngine.SerializeField] private List<CommonButton> _footerButtons;
        public ChargeCoinShopPurchaseDetailDialog() { }

        Type IDataContextType.DataContextType { get { return typeof(ChargeCoinShopPurchaseDetailDialogModel); } }

        /// <summary>
        /// The first footer button serves as the close button, so the list must hold at least one.
        /// </summary>
        private CommonButton CloseButton { get { return _footerButtons[0]; } }

        /// <summary>
        /// Detail label indexes 0, 1 and 2 are paid, free and total, matching the value texts that
        /// the Paid, Free and Total setters below fill.
        /// </summary>
        protected override void OnInitialized(System.Threading.CancellationToken ct)
        {
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseDetailDialog.CheckPaidGold;
            _messageText.text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseDetailDialog.BreakdownOfYourPaidAndFreeGold;
            _detailLabelTexts[0].text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseDetailDialog.PaidGold;
            _detailLabelTexts[1].text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseDetailDialog.FreeGold;
            _detailLabelTexts[2].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Total;
            _ammountLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseDetailDialog.PurchasedAmmountThisMonth;
            _noticeHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseDetailDialog.Notes;
            _noticeDetailText.text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseDetailDialog.FreeGoldWillBeSpentFirstWhenUsingGold;
            CloseButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;

            CloseButton.Click.Subscribe(_ =>
            {
                Close();
            });
        }

        /// <summary>
        /// Shows or hides the purchase limit group.
        /// </summary>
        [BindingProperty("IsInfant")]
        public bool IsInfant { set { _purchaseLimitGroup.SetActive(value); } }
        [BindingProperty("Paid")]
        public int Paid { set { _detailValueTexts[0].text = value.ToSeparateString(); } }
        [BindingProperty("Free")]
        public int Free { set { _detailValueTexts[1].text = value.ToSeparateString(); } }
        [BindingProperty("Total")]
        public int Total { set { _detailValueTexts[2].text = value.ToSeparateString(); } }
        [BindingProperty("PurchaseAmount")]
        public string PurchaseAmount { set { _ammountValueText.text = value; } }

        public ChargeCoinShopPurchaseDetailDialogModel ViewModel { get { return (ChargeCoinShopPurchaseDetailDialogModel)DataContext; } }

        /// <summary>
        /// A null source is ignored, and a source of another type throws InvalidCastException. A
        /// matching model goes to the base first and is then pushed through every bound setter.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == default(ChargeCoinShopPurchaseDetailDialog))
            {
                return;
            }
            var viewModel = source as ChargeCoinShopPurchaseDetailDialogModel;
            if (viewModel == default(ChargeCoinShopPurchaseDetailDialogModel))
            {
                throw new InvalidCastException(source.GetType() + $" can't cast {nameof(Belsavio)}.{nameof(Pages)}.{nameof(ChargeCoinShop)}.{nameof(ChargeCoinShopPurchaseDetailDialogModel)}");
            }
            base.SetData(source);
            SetData(viewModel);
        }

        private void SetData(ChargeCoinShopPurchaseDetailDialogModel data)
        {
            IsInfant = data.IsInfant;
            Paid = data.Paid;
            Free = data.Free;
            Total = data.Total;
            PurchaseAmount = data.PurchaseAmount;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = DataContext as ChargeCoinShopPurchaseDetailDialogModel;
            if (viewModel == default(ChargeCoinShopPurchaseDetailDialogModel))
            {
                return;
            }
        }

        /// <summary>
        /// Copies only the property named by the event; names are matched against this dialog's own
        /// property names, which equal the model's.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var viewModel = DataContext as ChargeCoinShopPurchaseDetailDialogModel;
            if (viewModel == default(ChargeCoinShopPurchaseDetailDialogModel))
            {
                return;
            }
            if (e.PropertyName == nameof(IsInfant)) { IsInfant = viewModel.IsInfant; }
            if (e.PropertyName == nameof(Paid)) { Paid = viewModel.Paid; }
            if (e.PropertyName == nameof(Free)) { Free = viewModel.Free; }
            if (e.PropertyName == nameof(Total)) { Total = viewModel.Total; }
            if (e.PropertyName == nameof(PurchaseAmount)) { PurchaseAmount = viewModel.PurchaseAmount; }
        }
    }

    public class ChargeCoinShopPurchaseDetailDialogModel : GeneratedCommon.Data.BindableBase
    {
        /// <summary>
        /// A limit applies only when both remaining and limit are given. Then IsInfant is true and
        /// PurchaseAmount shows the used amount, limit minus remaining, beside the remaining
        /// amount; for example, limit 10000 and remaining 3000 give 7000 used and 3000 left. If
        /// either value is null, IsInfant is false and PurchaseAmount stays null.
        /// </summary>
        public ChargeCoinShopPurchaseDetailDialogModel(int paid, int free, int? remaining, int? limit)
        {
            if (remaining != null && limit != null)
            {
                IsInfant = true;
                PurchaseAmount = string.Format(I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseDetailDialogModel.LeftFormat, (limit.Value - remaining.Value).ToSeparateString(), ((int)remaining).ToSeparateString());
            }
            else
            {
                IsInfant = false;
            }
            Free = free;
            Paid = paid;
            // Total is the plain int sum; for example 500 paid and 120 free give 620.
            Total = free + paid;
        }

        /// <summary>
        /// Every value is set only in the constructor through plain auto-properties, so none of
        /// them raises a change notice afterwards.
        /// </summary>
        public bool IsInfant { get; private set; }
        public int Paid { get; private set; }
        public int Free { get; private set; }
        public int Total { get; private set; }
        public string PurchaseAmount { get; private set; }
    }

    /// <summary>
    /// Shows the purchase limit notice: a header, a message and three label and value pairs, all
    /// localized text set once at initialization. Both lists need at least three entries.
    /// </summary>
    public class ChargeCoinShopPurchaseLimitContent : WelneLio.UI.Controls.CommonView
    {
        [SerializeField] private UnityEngine.UI.Text _headerText = default(UnityEngine.UI.Text);                           //注記ヘッダテキスト
        [SerializeField] private UnityEngine.UI.Text _messageText = default(UnityEngine.UI.Text);                           //注記テキスト
        [SerializeField] private List<UnityEngine.UI.Text> _limitLabelTexts = default(List<UnityEngine.UI.Text>);           //制限内容
        [SerializeField] private List<UnityEngine.UI.Text> _limitValueTexts = default(List<UnityEngine.UI.Text>);           //制限内容

        protected override void OnInitialized(System.Threading.CancellationToken ct)
        {
            _messageText.text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseLimitContent.ParentalConsentIsRequiredForMinorsToPurchaseGold;
            _headerText.text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseLimitContent.PurchaseMaxLimit;
            _limitLabelTexts[0].text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseLimitContent.AgeLimit1;
            _limitLabelTexts[1].text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseLimitContent.AgeLimit2;
            _limitLabelTexts[2].text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseLimitContent.AgeLimit3;
            _limitValueTexts[0].text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseLimitContent.ValueLimit1;
            _limitValueTexts[1].text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseLimitContent.ValueLimit2;
            _limitValueTexts[2].text = I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopPurchaseLimitContent.ValueLimit3;
        }
    }
}
