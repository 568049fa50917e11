/*
 * Builds the bookmark list and capacity figure for BookmarkDialog from the game's BookmarkModel.
 * On first attaching it subscribes to inventory changes and loads the All view. Every inventory
 * change and every ChangeTab call goes through Invalidate. Invalidate records the tab, filters and
 * orders the bookmarks, wraps each in a new BookmarkContentModel, and recomputes Capacity, raising
 * notifications the dialog listens to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WelneLio.Common;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using JetBrains.Annotations;

namespace Belsavio.Common.Bookmark
{
  public class BookmarkDialogModel : DisposeOnDetachingBindableBase
  {
    private BookmarkDialogModel.NotifyRecord _value;
    private Belsavio.Models.BookmarkModel _bookmarkModel;
    /// <summary>
    /// Remembered so that an inventory change rebuilds the list for the tab currently shown, not
    /// for All.
    /// </summary>
    private ViewBookmarkType _selectedType;
    private static readonly PropertyChangedEventArgs BookmarksProperty = new PropertyChangedEventArgs("Bookmarks");
    private static readonly PropertyChangedEventArgs CapacityProperty = new PropertyChangedEventArgs("Capacity");

    public BookmarkDialogModel(GameModel game)
    {
      this._bookmarkModel = game.Bookmark;
    }

    public IEnumerable<BookmarkContentModel> Bookmarks
    {
      get
      {
        return this._value.Bookmarks;
      }
      set
      {
        this.SetProperty<IEnumerable<BookmarkContentModel>>(ref this._value.Bookmarks, value, BookmarkDialogModel.BookmarksProperty);
      }
    }

    public Fraction<long> Capacity
    {
      get
      {
        return this._value.Capacity;
      }
      set
      {
        this.SetProperty<Fraction<long>>(ref this._value.Capacity, value, BookmarkDialogModel.CapacityProperty);
      }
    }

    protected override void OnFirstAttaching()
    {
      base.OnFirstAttaching();
      // The subscription goes into Disposables. The initial load follows it and selects All.
      this.Disposables.Add(this._bookmarkModel.Bookmarks.Changed.Subscribe<IInventoryItemChangedArg<Belsavio.DataModels.Bookmark>>(_ => this.Invalidate(this._bookmarkModel.Bookmarks.Items, this._selectedType)));
      this.Invalidate(this._bookmarkModel.Bookmarks.Items, ViewBookmarkType.All);
    }

    private void Invalidate(IEnumerable<Belsavio.DataModels.Bookmark> bookmarks, ViewBookmarkType type)
    {
      this._selectedType = type;
      // Filtering compares the bookmark's Type and the tab type as integers, so matching kinds
      // must share numeric values. For All, no filter is applied.
      IEnumerable<Belsavio.DataModels.Bookmark> source = this._selectedType != ViewBookmarkType.All ? bookmarks.Where<Belsavio.DataModels.Bookmark>(x => (int) x.Type == (int) type) : bookmarks;
      // Entries are ordered by descending Id, so ids 3, 7, 5 display as 7, 5, 3. ToArray takes a
      // snapshot, building the content models once per invalidation.
      this.Bookmarks = (source.OrderByDescending<Belsavio.DataModels.Bookmark, int>(x => x.Id).Select<Belsavio.DataModels.Bookmark, BookmarkContentModel>(x => new BookmarkContentModel(x))).ToArray<BookmarkContentModel>();
      Belsavio.DataModels.InventoryCapacity inventoryCapacity = this._bookmarkModel.BookmarkCapacity.Item;
      // The count uses every bookmark regardless of tab. For example, 12 bookmarks with 3
      // favorites and a capacity value of 50 show 12 over 50 even on the Favorite tab.
      this.Capacity = new Fraction<long>((long) bookmarks.Count<Belsavio.DataModels.Bookmark>(), inventoryCapacity.Value);
    }

    public void ChangeTab(ViewBookmarkType type)
    {
      this.Invalidate(this._bookmarkModel.Bookmarks.Items, type);
    }

    /// <summary>
    /// Backing fields for Bookmarks and Capacity, written by reference through SetProperty.
    /// </summary>
    private struct NotifyRecord
    {
      [NotNull]
      public IEnumerable<BookmarkContentModel> Bookmarks;
      [NotNull]
      public Fraction<long> Capacity;
    }
  }
}
