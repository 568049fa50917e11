/*
 * Shows a rename dialog for a consumable item: it displays texts, prices and visibility from a
 * ConsumableUseRenameItemDialogModel and takes a new name from an input field. OnInitialized sets
 * the fixed labels, button sounds and the live character counter. SetData then pushes the model's
 * values through the binding setters and calls OnDataInitialized, which merges the Use button and
 * the two purchase buttons into one stream of ConsumableUseArgs. That stream, the Cancel click and
 * a validation callback are handed to a ConsumableUseHelper, and the dialog closes with whatever
 * result the helper emits. SourcePropertyChanged keeps the setters in step with later model
 * changes.
 */
using System;
using System.Collections.Generic;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.Dialog;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio.UI.Controls;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Pages.Consumable;
using SystemAsync;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    [DataContextType(typeof(ConsumableUseRenameItemDialogModel))]
    public class ConsumableUseRenameItemDialog : ResultDialogBase<ConsumableUseDialogResult>, IDataContextType, IConsumableDialogUser
    {
        [SerializeField]
        Text _titleText;

        [SerializeField]
        Text _descriptionText;

        [SerializeField]
        InputField _nameInputField;

        [SerializeField]
        Text _limitText;

        [SerializeField]
        Text _countText;

        [SerializeField]
        GameObject _purchaseGroup;

        [SerializeField]
        Text _purchaseText;

        /// <summary>
        /// Order in the inspector matters: index 0 is read as the charge-coin purchase row (CC) and
        /// index 1 as the loyalty-point row (LP), so the list needs at least two entries.
        /// </summary>
        [SerializeField]
        List<PurchaseProperty> _purchaseProperties;

        [SerializeField]
        GameObject _loyaltyLockedGroup;

        [SerializeField]
        Text _loyaltyLockedText;

        /// <summary>
        /// Index 0 is used as the Cancel button and index 1 as the Use button, so the list needs at
        /// least two entries.
        /// </summary>
        [SerializeField]
        List<CommonButton> _footerButtons;

        /// <summary>
        /// Shared by the input field's own limit and the denominator of the "count/limit" counter
        /// text.
        /// </summary>
        int _characterLimit;

        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(ConsumableUseRenameItemDialogModel);
            }
        }

        CommonButton CancelButton
        {
            get
            {
                return _footerButtons[0];
            }
        }

        CommonButton UseButton
        {
            get
            {
                return _footerButtons[1];
            }
        }

        PurchaseProperty CC
        {
            get
            {
                return _purchaseProperties[0];
            }
        }

        PurchaseProperty LP
        {
            get
            {
                return _purchaseProperties[1];
            }
        }

        /// <summary>
        /// Runs before any data is bound, so it sets only what does not depend on the model:
        /// placeholder, button sounds and labels, and the character limit.
        /// </summary>
        protected override void OnInitialized(CancellationToken ct)
        {
            _characterLimit = ViewConstants.UserNameCharacterLimit;
            _nameInputField.placeholder.GetComponent<Text>().text = ScriptLocalization.TermDefinition_ConsumableUseRenameItemDialog.EnterPlayerName;

            // The counter is refreshed on every edit of the field, so its text always matches the
            // field's current length.
            Disposables.Add(this._nameInputField.OnValueChangedAsObservable().Subscribe(s =>
            {
                UpdateCharacterCount(s.Length);
            }));
            CancelButton.Sound = SoundEffectNames.Cancel;
            UseButton.Sound = SoundEffectNames.Ok;
            LP.Button.Sound = SoundEffectNames.Ok;
            CC.Button.Sound = SoundEffectNames.Ok;
            CancelButton.Label = ScriptLocalization.TermDefinition_Common.Cancel;
            UseButton.Label = ScriptLocalization.TermDefinition_Common.Change;
            LP.Button.Label = ScriptLocalization.TermDefinition_Common.PurchaseAndUse;
            CC.Button.Label = ScriptLocalization.TermDefinition_Common.PurchaseAndUse;
            LP.Label.text = ScriptLocalization.TermDefinition_ConsumableUseRenameItemDialog.AlliancePointOwned;
            CC.Label.text = ScriptLocalization.TermDefinition_ConsumableUseRenameItemDialog.GoldOwned;

            _characterLimit = ViewConstants.UserNameCharacterLimit;
            // Applying the limit to the field itself stops typing past it, so the counter's
            // numerator never exceeds its denominator.
            _nameInputField.characterLimit = _characterLimit;
            _limitText.text = string.Format(ScriptLocalization.TermDefinition_ConsumableUseRenameItemDialog.CharactersMaxFormat, _characterLimit);
        }

        /// <summary>
        /// Called from SetData for each bound model. Its subscriptions go into
        /// DataContextDisposables, so they are tied to the current data context rather than to the
        /// dialog's lifetime.
        /// </summary>
        void OnDataInitialized(ConsumableUseRenameItemDialogModel data)
        {
            // The plain Use button maps to ItemUseType.None, which means using an item already
            // owned; the two purchase buttons map to the currency they spend.
            var useClick = UseButton.Click.Select(x => ItemUseType.None);
            var ccClick = CC.Button.Click.Select(x => ItemUseType.ChargeCoin);
            var lpClick = LP.Button.Click.Select(x => ItemUseType.Loyalty);

            var args = (new[]
                {
                    useClick,
                    ccClick,
                    lpClick,
                })
                .Merge()
                .Select(x => new ConsumableUseArgs(data.ConsumableModel, x, false));

            // Every click copies the field's current text into the model's rename option, so that
            // ValidateAsync, which reads the name back through Valitate, sees what the user typed.
            DataContextDisposables.Add(args.Subscribe(_ =>
            {
                data.SetNewName(_nameInputField.text);
            }));

            // This is the default result, so the dialog reports Cancel unless the helper closes it
            // with another result.
            Result = ConsumableUseDialogResult.Cancel;

            // The token is cancelled when the dialog closes, which lets the helper stop any
            // pending work after the dialog is gone.
            var cts = new CancellationTokenSource();
            DataContextDisposables.Add(Closed.Subscribe(x => cts.Cancel()));
            // The validation callback ignores the helper's token and delegates to ValidateAsync
            // with the bound model.
            var helper = new ConsumableUseHelper(args, data.UseModel, data.Option, true, this, CancelButton.Click.Select(_ => (Null)null), cts.Token,
                true,
                (o, ct) => ValidateAsync(data, o),
                false);

            // The dialog's result comes entirely from the helper: whatever it emits is passed
            // straight to Close.
            DataContextDisposables.Add(helper.Closed.Subscribe(result =>
            {
                Close(result);
            }));

            // The helper is disposed together with the other subscriptions of this data context.
            DataContextDisposables.Add(helper);

            _purchaseText.text = string.Format(ScriptLocalization.TermDefinition_ConsumableUseRenameItemDialog.YouDoNotOwnDoYouWantToPurchaseAndUseFormat,
                data.Name);
        }

        [BindingProperty("Title")]
        public string Title
        {
            set { _titleText.text = value; }
        }

        [BindingProperty("SingleUseDescription")]
        public string SingleUseDescription
        {
            set { _descriptionText.text = value; }
        }

        /// <summary>
        /// A null price leaves the previous text in place rather than clearing it; the same rule
        /// applies to LoyaltyPointPrice.
        /// </summary>
        [BindingProperty("ChargeCoinPrice")]
        public long? ChargeCoinPrice
        {
            set
            {
                if (value.HasValue)
                {
                    CC.Value.text = value.Value.ToSeparateString();
                }
            }
        }

        [BindingProperty("LoyaltyPointPrice")]
        public long? LoyaltyPointPrice
        {
            set
            {
                if (value.HasValue)
                {
                    LP.Value.text = value.Value.ToSeparateString();
                }
            }
        }

        [BindingProperty("ForSaleByChargeCoin")]
        public bool ForSaleByChargeCoin
        {
            set { CC.Group.SetActive(value); }
        }

        [BindingProperty("ForSaleByLoyaltyPoint")]
        public bool ForSaleByLoyaltyPoint
        {
            set { LP.Group.SetActive(value); }
        }

        /// <summary>
        /// The flag is inverted: true means the required level is reached, so the locked notice is
        /// hidden.
        /// </summary>
        [BindingProperty("ArrivalAllianceLevel")]
        public bool ArrivalAllianceLevel
        {
            set { _loyaltyLockedGroup.SetActive(!value); }
        }

        [BindingProperty("RequiredAllianceLevel")]
        public int RequiredAllianceLevel
        {
            set { _loyaltyLockedText.text = value.ToString(); }
        }

        /// <summary>
        /// These are mutually exclusive: owning the item shows the Use button and hides the
        /// purchase prompt, and not owning it does the reverse.
        /// </summary>
        [BindingProperty("HasItem")]
        public bool HasItem
        {
            set
            {
                UseButton.gameObject.SetActive(value);
                _purchaseGroup.gameObject.SetActive(!value);
            }
        }

        [BindingProperty("ChargeCoin")]
        public long ChargeCoin
        {
            set { CC.TotalValue.text = value.ToSeparateString(); }
        }

        [BindingProperty("LoyaltyPoint")]
        public long LoyaltyPoint
        {
            set { LP.TotalValue.text = value.ToSeparateString(); }
        }

        /// <summary>
        /// Resolves to true only for Valid. For Empty or Unchanged it shows a warning through the
        /// dialog group, waits for it, and then resolves to false, so the helper does not proceed.
        /// </summary>
        Task<bool> ValidateAsync(ConsumableUseRenameItemDialogModel vm, ItemUseOption option)
        {
            var validateResult = vm.Valitate(option);
            switch (validateResult)
            {
                case ConsumableUseRenameItemDialogModel.ValidateResultType.Valid:
                    return Task.FromResult(true);
                case ConsumableUseRenameItemDialogModel.ValidateResultType.Empty:
                    return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_Common.NotEnteredPlayerName).OnSuccess(() => false);
                case ConsumableUseRenameItemDialogModel.ValidateResultType.Unchanged:
                    return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_ConsumableUseRenameItemDialog.PlayerNameIsSameAsBeforeChange).OnSuccess(() => false);
                // Any enum value this switch does not handle throws instead of being treated as
                // valid.
                default:
                    throw new Exception("未対応です" + validateResult);
            }
        }

        /// <summary>
        /// Example: with a limit of 12, typing "Alice" shows "5/12".
        /// </summary>
        void UpdateCharacterCount(int count)
        {
            _countText.text = string.Format("{0}/{1}", count, this._characterLimit);
        }

        public ConsumableUseRenameItemDialogModel ViewModel
        {
            get { return (ConsumableUseRenameItemDialogModel)base.DataContext; }
        }

        /// <summary>
        /// A null source is ignored. A source that is not a ConsumableUseRenameItemDialogModel
        /// throws InvalidCastException before the base class stores it as the data context.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }
            var vm = source as ConsumableUseRenameItemDialogModel;
            if (vm == null)
            {
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.ConsumableUseRenameItemDialogModel");
            }
            base.SetData(source);
            // Calls the typed overload, which pushes every value to the view and then wires the
            // buttons.
            SetData(vm);
        }

        /// <summary>
        /// The display values are set first, and OnDataInitialized runs last, so the buttons are
        /// only wired after the view shows the model's state.
        /// </summary>
        void SetData(ConsumableUseRenameItemDialogModel data)
        {
            Title = data.Title;
            SingleUseDescription = data.SingleUseDescription;
            ChargeCoinPrice = data.ChargeCoinPrice;
            LoyaltyPointPrice = data.LoyaltyPointPrice;
            ForSaleByChargeCoin = data.ForSaleByChargeCoin;
            ForSaleByLoyaltyPoint = data.ForSaleByLoyaltyPoint;
            ArrivalAllianceLevel = data.ArrivalAllianceLevel;
            RequiredAllianceLevel = data.RequiredAllianceLevel;
            HasItem = data.HasItem;
            ChargeCoin = data.ChargeCoin;
            LoyaltyPoint = data.LoyaltyPoint;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var vm = DataContext as ConsumableUseRenameItemDialogModel;
            if (vm == null)
            {
                return;
            }
        }

        /// <summary>
        /// Each known property name refreshes only its matching setter; any other name is ignored
        /// here.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var vm = DataContext as ConsumableUseRenameItemDialogModel;
            if (vm == null)
            {
                return;
            }
            if (e.PropertyName == "Title")
            {
                Title = vm.Title;
            }
            if (e.PropertyName == "SingleUseDescription")
            {
                SingleUseDescription = vm.SingleUseDescription;
            }
            if (e.PropertyName == "ChargeCoinPrice")
            {
                ChargeCoinPrice = vm.ChargeCoinPrice;
            }
            if (e.PropertyName == "LoyaltyPointPrice")
            {
                LoyaltyPointPrice = vm.LoyaltyPointPrice;
            }
            if (e.PropertyName == "ForSaleByChargeCoin")
            {
                ForSaleByChargeCoin = vm.ForSaleByChargeCoin;
            }
            if (e.PropertyName == "ForSaleByLoyaltyPoint")
            {
                ForSaleByLoyaltyPoint = vm.ForSaleByLoyaltyPoint;
            }
            if (e.PropertyName == "ArrivalAllianceLevel")
            {
                ArrivalAllianceLevel = vm.ArrivalAllianceLevel;
            }
            if (e.PropertyName == "RequiredAllianceLevel")
            {
                RequiredAllianceLevel = vm.RequiredAllianceLevel;
            }
            if (e.PropertyName == "HasItem")
            {
                HasItem = vm.HasItem;
            }
            if (e.PropertyName == "ChargeCoin")
            {
                ChargeCoin = vm.ChargeCoin;
            }
            if (e.PropertyName == "LoyaltyPoint")
            {
                LoyaltyPoint = vm.LoyaltyPoint;
            }
        }

        /// <summary>
        /// Holds one purchase row: the group to show or hide, the label, the amount the player
        /// owns, the price, and the buy button.
        /// </summary>
        [Serializable]
        struct PurchaseProperty
        {
            [SerializeField]
            GameObject _group;

            [SerializeField]
            Text _label;

            [SerializeField]
            Text _totalValue;

            [SerializeField]
            Text _value;

            [SerializeField]
            CommonButton _button;

            public GameObject Group
            {
                get
                {
                    return _group;
                }

                set
                {
                    _group = value;
                }
            }

            public Text Label
            {
                get
                {
                    return _label;
                }

                set
                {
                    _label = value;
                }
            }

            public Text TotalValue
            {
                get
                {
                    return _totalValue;
                }

                set
                {
                    _totalValue = value;
                }
            }

            public Text Value
            {
                get
                {
                    return _value;
                }

                set
                {
                    _value = value;
                }
            }

            public CommonButton Button
            {
                get
                {
                    return _button;
                }

                set
                {
                    _button = value;
                }
            }
        }
    }
}
