/*
 * Shows a VIP consumable entry with a Use button and a max-use button, and reports which one was
 * pressed. StartInternal calls OnStart. OnStart subscribes to data-context changes, which re-apply
 * all values and rebind the buttons, and to source property changes, which update only six values.
 * It then applies the model that is already set. A click stores a ConsumableUseArgs in Result and
 * then emits this control through _Click.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Pages.Consumable;
using SystemAsync;
using UnityEngine;
using UnityEngine.UI;
using System.Threading;
using I2.Loc;


namespace Belsavio {
  [DataContextType(typeof(ConsumableUseVipContentModel))]
  public class ConsumableUseVipContent : ConsumableContentBase,
    IDataContextType {

    #region Properties
    [SerializeField]
    CommonButton _useButton;
    [SerializeField]
    CommonButton _maxUseButton;

    Type IDataContextType.DataContextType { get { return typeof(ConsumableUseVipContentModel); } }

    public ConsumableUseVipContentModel ViewModel { get { return (ConsumableUseVipContentModel)this.DataContext; } }
    #endregion

    #region IComposite
    void OnStart() {
      // ViewModel uses a direct cast, so a context of another non-null type throws; only a null
      // context takes the early return.
      this.DataContextChanged.Subscribe(dc => {
        #region Setter
        var vm = this.ViewModel;
        if (vm == null) { return; }
        SetBindingThis(vm);
        SetItem(vm != null ? vm.Item : null);
        SetName(vm != null ? vm.Name : null);
        SetDescription(vm != null ? vm.Description : null);
        SetQuantity(vm != null ? vm.Quantity : 0);
        SetHasEnergy(vm != null ? vm.HasEnergy : false);
        SetHasEnergyEnough(vm != null ? vm.HasEnergyEnough : false);
        #endregion
      });
      // Only Item, Name, Description, Quantity, HasEnergy and HasEnergyEnough update the view;
      // every other listed name, and any unlisted one, is ignored.
      this.SourcePropertyChangedEvent.Subscribe(value => {
        switch (value.EventArgs.PropertyName) {
          case "HasActivatingVip": {
            break;
          }
          case "ConsumableModel": {
            break;
          }
          case "Item": {
            SetItem(ViewModel != null ? ViewModel.Item : null);
            break;
          }
          case "Name": {
            SetName(ViewModel != null ? ViewModel.Name : null);
            break;
          }
          case "Description": {
            SetDescription(ViewModel != null ? ViewModel.Description : null);
            break;
          }
          case "Quantity": {
            SetQuantity(ViewModel != null ? ViewModel.Quantity : 0);
            break;
          }
          case "ChargeCoinPrice": {
            break;
          }
          case "LoyaltyPointPrice": {
            break;
          }
          case "HasItem": {
            break;
          }
          case "IsAvailable": {
            break;
          }
          case "CanUseItem": {
            break;
          }
          case "HasEnergy": {
            SetHasEnergy(ViewModel != null ? ViewModel.HasEnergy : false);
            break;
          }
          case "HasEnergyEnough": {
            SetHasEnergyEnough(ViewModel != null ? ViewModel.HasEnergyEnough : false);
            break;
          }
          case "ForSaleByChargeCoin": {
            break;
          }
          case "ForSaleByLoyaltyPoint": {
            break;
          }
          case "ArrivalAllianceLevel": {
            break;
          }
          case "RequiredAllianceLevel": {
            break;
          }
          case "ChargeCoin": {
            break;
          }
          case "LoyaltyPoint": {
            break;
          }
          default:
            break;
        }
      });
      #region First time
      // Applies the model present when OnStart runs, with the same steps as the DataContextChanged
      // handler.
      if (this.ViewModel != null) {
        var vm = this.ViewModel;
        SetBindingThis(vm);
        SetItem(vm != null ? vm.Item : null);
        SetName(vm != null ? vm.Name : null);
        SetDescription(vm != null ? vm.Description : null);
        SetQuantity(vm != null ? vm.Quantity : 0);
        SetHasEnergy(vm != null ? vm.HasEnergy : false);
        SetHasEnergyEnough(vm != null ? vm.HasEnergyEnough : false);
      }
      #endregion
    }

    protected override void StartInternal() {
      base.StartInternal();
      OnStart();
    }

    protected override void OnInitialized(CancellationToken ct) {
      base.OnInitialized(ct);
      _useButton.Sound = SoundEffectNames.Ok;
      _maxUseButton.Sound = SoundEffectNames.Ok;
      _useButton.Label = ScriptLocalization.TermDefinition_ConsumableUseContent.Use;
      // _quantityLabelText comes from the base class and gets the Remains label here.
      _quantityLabelText.text = ScriptLocalization.TermDefinition_ConsumableInventoryVipContent.Remains;
    }
    #endregion

    #region Data Binding
    /// <summary>
    /// Both handlers capture the model passed in, so a click reports that model's ConsumableModel;
    /// the subscriptions go into DataContextDisposables, the same collection the token is taken
    /// from.
    /// </summary>
    void SetBindingThis(ConsumableUseVipContentModel value) {
      var ct = DataContextDisposables.ToCancellationToken();
      DataContextDisposables.Add(_useButton.Click.Subscribe(_ => {
        this.Clicked(value, ItemUseType.None, ct);
      }));
      DataContextDisposables.Add(_maxUseButton.Click.Subscribe(_ => {
        this.MaxUseClicked(value, ct);
      }));
    }
    void SetItem(Consumable value) {
      this.Item = value;
    }
    void SetName(string value) {
      this.Name = value;
    }
    void SetDescription(string value) {
      this.Description = value;
    }
    void SetQuantity(long value) {
      this.Quantity = value;
    }
    /// <summary>
    /// The max-use button exists on screen only when HasEnergy is true.
    /// </summary>
    void SetHasEnergy(bool value) {
      _maxUseButton.gameObject.SetActive(value);
    }
    /// <summary>
    /// The max-use button's DataContext is a label string: FullRecovery when HasEnergyEnough is
    /// true, otherwise UseAll.
    /// </summary>
    void SetHasEnergyEnough(bool value) {
      _maxUseButton.DataContext = value ? ScriptLocalization.TermDefinition_ConsumableUseContent.FullRecovery : ScriptLocalization.TermDefinition_ConsumableUseContent.UseAll;
    }
    #endregion

    #region Events
    protected override void OnItemChanged(Consumable item) {
      // Appends the item's master code to a fixed prefix, so code 12 gives
      // "ConsumableUseContentUseButton12".
      _useButton.Name = "ConsumableUseContentUseButton" + item.ConsumableMaster.Code.Value;
    }
    /// <summary>
    /// Result is set before _Click emits, so a subscriber reading Result on the click sees these
    /// arguments.
    /// </summary>
    void Clicked(ConsumableUseVipContentModel vm, ItemUseType useType, CancellationToken ct) {
      this.Result = new ConsumableUseArgs(vm.ConsumableModel,
                                           useType);
      this._Click.OnNext(this);
    }
    void MaxUseClicked(ConsumableUseVipContentModel vm, CancellationToken ct) {
      this.Result = new ConsumableUseArgs(vm.ConsumableModel,
                                          ItemUseType.None, true);
      this._Click.OnNext(this);
    }
    #endregion
  }

}
