/*
 * Prepares the data for the single-item use dialog. The constructor picks the first usable entry
 * from the given items and hands its ConsumableModel to the base class. It also keeps the use
 * model and option, and computes the title and single-use description once. Thumbnail builds a new
 * model on every read. After the first attach, each change to the item holder raises a "Thumbnail"
 * notification so the dialog rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.Inventories;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Pages.Consumable;


namespace Belsavio {
  public class ConsumableUseSingleItemDialogModel : ConsumableContentModel {
    /// <summary>
    /// A VIP-only entry qualifies only when its quantity is above zero and vm.HasActivatingVip is
    /// true, and any other entry always qualifies; if none qualifies, First throws
    /// InvalidOperationException.
    /// </summary>
    public ConsumableUseSingleItemDialogModel(ConsumableUseModel vm, IEnumerable<ConsumableContentModelBase> items, ItemUseOption option = null)
      : base(items.First(x => {
          if (x.Item.ConsumableMaster.IsVipOnly) {
            return x.Item.Quantity > 0 && vm.HasActivatingVip;
          }
          return true;
        }).ConsumableModel) {
      this.UseModel = vm;
      this.Option = option;
      this.Title = this.ConsumableModel.ToTitle();
      this.SingleUseDescription = this.ConsumableModel.ToSingleUseDescription(option);
    }

    public ConsumableThumbnailContentModel Thumbnail {
      get { return new ConsumableThumbnailContentModel(this.Item, QuantityDisplayMode.Quantity) { ColorTransition = ConsumableThumbnailContentModel.ColorTransitionType.Disabled }; }
    }
    public string Title { get; private set; }
    public string SingleUseDescription { get; private set; }
    public ConsumableUseModel UseModel { get; private set; }
    public ItemUseOption Option { get; private set; }

    public IObservable<Job> JobRemoved { get { return this.UseModel.JobRemoved; } }

    protected override void OnFirstAttaching() {
      base.OnFirstAttaching();
      // The item holder is cast to INotifyItemChanged<Consumable>; a holder without that interface
      // throws InvalidCastException here.
      this.Disposables.Add(((INotifyItemChanged<Consumable>)this.ConsumableModel.ItemHolder).Changed.Subscribe(_ => {
        this.OnPropertyChanged("Thumbnail");
      }));
    }
  }
}
