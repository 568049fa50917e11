/*
 * Builds the bookmark page's row models from the group's bookmark collection, filtered by the
 * selected tab and sorted by descending Id, plus a capacity fraction. The constructor shows all
 * bookmarks first and re-filters with the remembered tab whenever the collection changes;
 * ChangeTab switches tabs through the same Invalidate path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Common;
using Belsavio.DataModels;

namespace Belsavio.Pages.Bookmark
{
    public enum BookmarkCapacityDialogMenuResult
    {
        Close,
        Extend,
        Remove
    }
    public enum ViewBookmarkType
    {
        Favorite,
        Hostile,
        Friendly,
        All
    }
    public class BookmarkPageModel : DisposeOnDetachingBindableBase
    {
        static readonly System.ComponentModel.PropertyChangedEventArgs BookmarksProperty = new System.ComponentModel.PropertyChangedEventArgs("Bookmarks");
        static readonly System.ComponentModel.PropertyChangedEventArgs CapacityProperty = new System.ComponentModel.PropertyChangedEventArgs("Capacity");

        NotifyRecord _value;

        public IEnumerable<BookmarkContentModel> Bookmarks
        {
            get { return _value.Bookmarks; }
            set { SetProperty(ref _value.Bookmarks, value, BookmarksProperty); }
        }
        public Fraction<long> Capacity
        {
            get { return _value.Capacity; }
            set { SetProperty(ref _value.Capacity, value, CapacityProperty); }
        }
        BookmarkGroupModel _groupModel = null;

        private ViewBookmarkType _selectedType = ViewBookmarkType.Favorite;

        public BookmarkPageModel(BookmarkGroupModel groupModel)
        {
            _groupModel = groupModel;
            Disposables.Add(
                groupModel.BookmarkModel.Bookmarks.Changed.Subscribe(_ =>
                {
                    Invalidate(groupModel.BookmarkModel.Bookmarks.Items, _selectedType);
                }));
            Invalidate(groupModel.BookmarkModel.Bookmarks.Items, ViewBookmarkType.All);
        }

        void Invalidate(IEnumerable<Belsavio.DataModels.Bookmark> bookmarks, ViewBookmarkType type)
        {
            // The filter compares enum numbers, so ViewBookmarkType's first three members must
            // line up with BookmarkType's numeric values; for example Hostile keeps bookmarks
            // whose Type casts to 1.
            var filterBookmarks = type == ViewBookmarkType.All ? bookmarks :bookmarks
              .Where(x => (int)x.Type == (int)type);

            _selectedType = type;
            // ToArray builds the rows once so the bound view does not rerun the query or recreate
            // models on each enumeration.
            Bookmarks = ToBookmarkContentModels(filterBookmarks.OrderByDescending(x => x.Id)).ToArray();
            var capacity = _groupModel.BookmarkModel.BookmarkCapacity.Item;
            // The numerator counts the unfiltered bookmarks: with 12 bookmarks, 3 of them on the
            // current tab, and a capacity of 50, Capacity is 12/50.
            Capacity = new Fraction<long>(bookmarks.Count(), capacity.Value);
        }
        IEnumerable<BookmarkContentModel> ToBookmarkContentModels(IEnumerable<Belsavio.DataModels.Bookmark> bookmarks)
        {
            return bookmarks.Select(x => new BookmarkContentModel(x));
        }

        public void ChangeTab(ViewBookmarkType type)
        {
            Invalidate(_groupModel.BookmarkModel.Bookmarks.Items, type);
        }

        /// <summary>
        /// Backing storage for the notifying properties, passed by ref to SetProperty.
        /// </summary>
        struct NotifyRecord
        {
            public IEnumerable<BookmarkContentModel> Bookmarks;
            public Fraction<long> Capacity;
        }
    }
}
