/*
 * A list item model for the bookmark page that wraps one DataModels.Bookmark. It keeps the source
 * bookmark and its raw GlobalPosition for navigation, and exposes Name and a preformatted position
 * string as change-notifying properties for display.
 */
using System.ComponentModel;
using WelneLio.ComponentModel;
using Belsavio.DataModels;

#pragma warning disable 0219, 0414

namespace Belsavio.Pages.Bookmark
{
    public class BookmarkContentModel : DisposeOnDetachingBindableBase
    {
        static readonly PropertyChangedEventArgs NameProperty = new PropertyChangedEventArgs("Name");
        static readonly PropertyChangedEventArgs PositionProperty = new PropertyChangedEventArgs("Position");

        struct NotifyRecord
        {
            public string Name;
            public string Position;
        }

        NotifyRecord _value;

        public BookmarkContentModel(Belsavio.DataModels.Bookmark bookmark)
        {
            Bookmark = bookmark;
            GlobalPosition = bookmark.Position;
            Name = bookmark.Name;
            // Formats the position once here, so the displayed text does not follow later changes
            // to the bookmark.
            Position = bookmark.Position.Format();
        }

        public string Name
        {
            get { return _value.Name; }
            set { SetProperty(ref _value.Name, value, NameProperty); }
        }

        public string Position
        {
            get { return _value.Position; }
            set { SetProperty(ref _value.Position, value, PositionProperty); }
        }

        public Belsavio.DataModels.Bookmark Bookmark { get; private set; }

        /// <summary>
        /// The list view's results are read as GlobalPosition on the bookmark page, and this raw
        /// value is what is used to navigate.
        /// </summary>
        public GlobalPosition GlobalPosition { get; private set; }
    }
}
