/*
 * Shows one consumable item in a dialog, with either a Use button or purchase-and-use options, and
 * closes with the result of the use flow. SetData checks the source type, runs OnDataInitializing
 * to set _notSale, pushes every bound value through the property setters, then runs
 * OnDataInitialized. OnDataInitialized merges the button clicks into a ConsumableUseHelper, and
 * that helper's Closed stream closes the dialog. SourcePropertyChanged later re-applies single
 * values when the model raises change notifications. _notSale must be set before HasItem is
 * applied, because the HasItem setter reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Pages.Consumable;
using SystemAsync;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using System.Reactive.Linq;


namespace Belsavio {
  [DataContextType(typeof(ConsumableUseSingleItemDialogModel))]
  public class ConsumableUseSingleItemDialog : ResultDialogBase<ConsumableUseDialogResult>,
    ICommonSuppressibleDialogUser,
    IDataContextType,
    IConsumableDialogUser,
    IGoldConsumptionDialogUser {

    #region Properties
    [SerializeField]
    Text _titleText;
    [SerializeField]
    Text _descriptionText;
    [SerializeField]
    ContentControl _thumbnailContent;
    [SerializeField]
    Text _nameText;
    [SerializeField]
    GameObject _purchaseGroup;
    [SerializeField]
    Text _purchaseText;
    [SerializeField]
    List<PurchaseProperty> _purchaseProperties;
    [SerializeField]
    GameObject _loyaltyLockedGroup;
    [SerializeField]
    Text _loyaltyLockedText;
    [SerializeField]
    List<CommonButton> _footerButtons;

    /// <summary>
    /// Assigned only in OnDataInitializing, and only ever to true, when the model offers neither
    /// purchase route; HasItem uses it to choose between hiding the Use button and disabling it.
    /// </summary>
    bool _notSale;

    Type IDataContextType.DataContextType { get { return typeof(ConsumableUseSingleItemDialogModel); } }

    #region Footer buttons
    /// <summary>
    /// The serialized list must hold the Cancel button at index 0 and the Use button at index 1, or
    /// these getters throw ArgumentOutOfRangeException.
    /// </summary>
    CommonButton CancelButton { get { return _footerButtons[0]; } }
    CommonButton UseButton { get { return _footerButtons[1]; } }
    #endregion

    #region Purchase properties
    /// <summary>
    /// Index 0 is the entry fed the ChargeCoin values and sending ItemUseType.ChargeCoin; index 1
    /// is fed the LoyaltyPoint values and sends ItemUseType.Loyalty. Both getters return struct
    /// copies, so writing through their object references (such as Value.text) changes the shared
    /// UI.
    /// </summary>
    PurchaseProperty CC { get { return _purchaseProperties[0]; } }
    PurchaseProperty LP { get { return _purchaseProperties[1]; } }
    #endregion
    #endregion

    #region IComposite
    /// <summary>
    /// Both purchase buttons get the same PurchaseAndUse label; only their owned-amount labels
    /// differ.
    /// </summary>
    protected override void OnInitialized(CancellationToken ct) {
      CancelButton.Sound = SoundEffectNames.Cancel;
      UseButton.Sound = SoundEffectNames.Ok;
      LP.Button.Sound = SoundEffectNames.Ok;
      CC.Button.Sound = SoundEffectNames.Ok;

      CancelButton.Label = ScriptLocalization.TermDefinition_Common.Cancel;
      UseButton.Label = ScriptLocalization.TermDefinition_ConsumableUseSingleItemDialog.Use;
      LP.Button.Label = ScriptLocalization.TermDefinition_Common.PurchaseAndUse;
      CC.Button.Label = ScriptLocalization.TermDefinition_Common.PurchaseAndUse;
      LP.Label.text = ScriptLocalization.TermDefinition_ConsumableUseSingleItemDialog.AlliancePointOwned;
      CC.Label.text = ScriptLocalization.TermDefinition_ConsumableUseSingleItemDialog.GoldOwned;
    }
    #endregion

    #region Bindings
    [BindingProperty("Title")]
    public string Title {
      set { _titleText.text = value; }
    }

    [BindingProperty("Thumbnail")]
    public ConsumableThumbnailContentModel Thumbnail {
      set { _thumbnailContent.DataContext = value; }
    }

    [BindingProperty("SingleUseDescription")]
    public string SingleUseDescription {
      set { _descriptionText.text = value; }
    }

    /// <summary>
    /// A null price leaves the previously shown text in place rather than clearing it.
    /// </summary>
    [BindingProperty("ChargeCoinPrice")]
    public long? ChargeCoinPrice {
      set {
        if (value.HasValue) {
          CC.Value.text = value.Value.ToSeparateString();
        }
      }
    }

    [BindingProperty("LoyaltyPointPrice")]
    public long? LoyaltyPointPrice {
      set {
        if (value.HasValue) {
          LP.Value.text = value.Value.ToSeparateString();
        }
      }
    }

    [BindingProperty("ForSaleByChargeCoin")]
    public bool ForSaleByChargeCoin {
      set { CC.Group.SetActive(value); }
    }

    [BindingProperty("ForSaleByLoyaltyPoint")]
    public bool ForSaleByLoyaltyPoint {
      set { LP.Group.SetActive(value); }
    }

    /// <summary>
    /// The inverted flag shows the locked group only while the required level has not been reached,
    /// so true hides it.
    /// </summary>
    [BindingProperty("ArrivalAllianceLevel")]
    public bool ArrivalAllianceLevel {
      set { _loyaltyLockedGroup.SetActive(!value); }
    }

    [BindingProperty("RequiredAllianceLevel")]
    public int RequiredAllianceLevel {
      set { _loyaltyLockedText.text = value.ToString(); }
    }

    /// <summary>
    /// With a purchase route (_notSale false) and HasItem false, the Use button is hidden and the
    /// purchase group is shown. With no purchase route and HasItem false, the Use button stays
    /// visible but not interactable, and the purchase group stays hidden whatever the value.
    /// </summary>
    [BindingProperty("HasItem")]
    public bool HasItem {
      set {
        if (!_notSale) {
          UseButton.gameObject.SetActive(value);
          _purchaseGroup.gameObject.SetActive(!value);
        }
        else {
          UseButton.Interactable = value;
          _purchaseGroup.gameObject.SetActive(false);
        }
      }
    }

    [BindingProperty("ChargeCoin")]
    public long ChargeCoin {
      set { CC.TotalValue.text = value.ToSeparateString(); }
    }

    [BindingProperty("LoyaltyPoint")]
    public long LoyaltyPoint {
      set { LP.TotalValue.text = value.ToSeparateString(); }
    }

    [BindingProperty("Name")]
    public string ItemName {
      set { _nameText.text = value; }
    }
    #endregion

    public ConsumableUseSingleItemDialogModel ViewModel { get { return (ConsumableUseSingleItemDialogModel)this.DataContext; } }
    /// <summary>
    /// Returns quietly on a null source but throws InvalidCastException, naming the actual type,
    /// for any other model; base.SetData runs before the typed overload applies the values.
    /// </summary>
    protected override void SetData(object source) {
      if (source == null || this == null) { return; }
      var dataSource = source as ConsumableUseSingleItemDialogModel;
      if (dataSource == null) { throw new InvalidCastException(source.GetType() + " can't cast Belsavio.ConsumableUseSingleItemDialogModel"); }
      base.SetData(source);
      this.SetData(dataSource);
    }

    /// <summary>
    /// OnDataInitializing must run before the HasItem setter so that _notSale is already set;
    /// OnDataInitialized runs last, once the display reflects the model.
    /// </summary>
    void SetData(ConsumableUseSingleItemDialogModel data) {
      this.OnDataInitializing(data);
      this.Title = data.Title;
      this.Thumbnail = data.Thumbnail;
      this.SingleUseDescription = data.SingleUseDescription;
      this.ChargeCoinPrice = data.ChargeCoinPrice;
      this.LoyaltyPointPrice = data.LoyaltyPointPrice;
      this.ForSaleByChargeCoin = data.ForSaleByChargeCoin;
      this.ForSaleByLoyaltyPoint = data.ForSaleByLoyaltyPoint;
      this.ArrivalAllianceLevel = data.ArrivalAllianceLevel;
      this.RequiredAllianceLevel = data.RequiredAllianceLevel;
      this.HasItem = data.HasItem;
      this.ChargeCoin = data.ChargeCoin;
      this.LoyaltyPoint = data.LoyaltyPoint;
      this.ItemName = data.Name;
      this.OnDataInitialized(data);
    }

    /// <summary>
    /// Reads fresh values from DataContext rather than the sender, returns if the context is not
    /// this model type, and ignores property names not listed.
    /// </summary>
    protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e) {
      base.SourcePropertyChanged(sender, e);
      var vm = this.DataContext as ConsumableUseSingleItemDialogModel;
      if (vm == null) { return; }
      switch (e.PropertyName) {
        case "Title":
          this.Title = vm.Title;
          break;
        case "Thumbnail":
          this.Thumbnail = vm.Thumbnail;
          break;
        case "SingleUseDescription":
          this.SingleUseDescription = vm.SingleUseDescription;
          break;
        case "ChargeCoinPrice":
          this.ChargeCoinPrice = vm.ChargeCoinPrice;
          break;
        case "LoyaltyPointPrice":
          this.LoyaltyPointPrice = vm.LoyaltyPointPrice;
          break;
        case "ForSaleByChargeCoin":
          this.ForSaleByChargeCoin = vm.ForSaleByChargeCoin;
          break;
        case "ForSaleByLoyaltyPoint":
          this.ForSaleByLoyaltyPoint = vm.ForSaleByLoyaltyPoint;
          break;
        case "ArrivalAllianceLevel":
          this.ArrivalAllianceLevel = vm.ArrivalAllianceLevel;
          break;
        case "RequiredAllianceLevel":
          this.RequiredAllianceLevel = vm.RequiredAllianceLevel;
          break;
        case "HasItem":
          this.HasItem = vm.HasItem;
          break;
        case "ChargeCoin":
          this.ChargeCoin = vm.ChargeCoin;
          break;
        case "LoyaltyPoint":
          this.LoyaltyPoint = vm.LoyaltyPoint;
          break;
        case "Name":
          this.ItemName = vm.Name;
          break;
      }
    }

    void OnDataInitializing(ConsumableUseSingleItemDialogModel data) {
      if (!data.ForSaleByChargeCoin && !data.ForSaleByLoyaltyPoint) {
        _notSale = true;
      }
    }

    /// <summary>
    /// Each click stream is mapped to a use type: Use gives None, the index-0 button gives
    /// ChargeCoin, and the index-1 button gives Loyalty. Each type is then wrapped with the model's
    /// ConsumableModel.
    /// </summary>
    void OnDataInitialized(ConsumableUseSingleItemDialogModel data) {
      var useSources = Observable.Merge(UseButton.Click.Select(x => ItemUseType.None), CC.Button.Click.Select(x => ItemUseType.ChargeCoin),
                                                                          LP.Button.Click.Select(x => ItemUseType.Loyalty));
      var clickedEvents = useSources.Select(x => new ConsumableUseArgs(data.ConsumableModel,
                                                                       x));
      // Cancel is the default result, so a close that arrives without a completed use reports
      // Cancel.
      Result = ConsumableUseDialogResult.Cancel;
      var cts = new CancellationTokenSource();
      DataContextDisposables.Add(Closed.Subscribe(x => {
        cts.Cancel();
      }));
      // Clicking Cancel and a job removed from the model both feed the same cancel signal given to
      // the helper.
      var cancelsEvent = CancelButton.Click.Select(x => (Null)null).Merge(data.JobRemoved.Select(_ => (Null)null));
      var useHelper = new ConsumableUseHelper(clickedEvents,
                                              data.UseModel,
                                              data.Option,
                                              true,
                                              this,
                                              cancelsEvent,
                                              NavigationToken);
      // The helper decides the final result; its Closed emission closes this dialog with it, and
      // the helper is also registered for disposal with the data context.
      DataContextDisposables.Add(useHelper.Closed.Subscribe(result => {
        this.Close(result);
      }));
      DataContextDisposables.Add(useHelper);

      // The prompt shown in the purchase group inserts the item name into the localized format
      // string.
      _purchaseText.text = string.Format(ScriptLocalization.TermDefinition_ConsumableUseSingleItemDialog.YouDoNotOwnDoYouWantToPurchaseAndUseFormat, data.Name);
    }
    #region Inner Class
    /// <summary>
    /// Serialized bundle of the UI pieces for one purchase route; being a struct, assigning its own
    /// setters on a copy from CC or LP would not persist.
    /// </summary>
    [Serializable]
    struct PurchaseProperty {
      #region Properties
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
      #endregion

      #region Accessors
      public GameObject Group { get { return _group; } set { _group = value; } }
      public Text Label { get { return _label; } set { _label = value; } }
      public Text TotalValue { get { return _totalValue; } set { _totalValue = value; } }
      public Text Value { get { return _value; } set { _value = value; } }
      public CommonButton Button { get { return _button; } set { _button = value; } }
      #endregion
    }
    #endregion
  }

}
