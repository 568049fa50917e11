/*
 * Holds whether bookmark capacity can be extended, copied from an InventoryCapacity when
 * constructed. It raises a "CanExtend" change notification through SetProperty, which the
 * capacity-lack dialog listens for to show or hide its extend option.
 */
using System.ComponentModel;
using GeneratedCommon.Data;
using Belsavio.DataModels;

namespace Belsavio.Common.Bookmark
{
  public class BookmarkCapacityLackDialogModel : BindableBase
  {
    private BookmarkCapacityLackDialogModel.NotifyRecord _value;
    private static readonly PropertyChangedEventArgs CanExtendProperty = new PropertyChangedEventArgs("CanExtend");

    public BookmarkCapacityLackDialogModel(InventoryCapacity capacity)
    {
      this.CanExtend = capacity.CanExtend;
    }

    public bool CanExtend
    {
      get
      {
        return this._value.CanExtend;
      }
      set
      {
        // SetProperty writes into the backing struct field by reference; the shared static event
        // args carry the exact name the dialog compares against.
        this.SetProperty<bool>(ref this._value.CanExtend, value, BookmarkCapacityLackDialogModel.CanExtendProperty);
      }
    }

    private struct NotifyRecord
    {
      public bool CanExtend;
    }
  }
}
