/*
 * Holds a bookmark tab's type and selection state, raising property-changed notifications named
 * Type and Selected through SetProperty with cached event args; BookmarkTypeContent listens for
 * exactly these names.
 */
using System.ComponentModel;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Bookmark
{
    public class BookmarkTypeContentModel : DisposeOnDetachingBindableBase
    {
        static readonly PropertyChangedEventArgs TypeProperty = new PropertyChangedEventArgs("Type");
        static readonly PropertyChangedEventArgs SelectedProperty = new PropertyChangedEventArgs("Selected");
        NotifyRecord _value;

        public Belsavio.DataModels.BookmarkType Type
        {
            get { return _value.Type; }
            set { SetProperty(ref _value.Type, value, TypeProperty); }
        }

        public bool Selected
        {
            get { return _value.Selected; }
            set { SetProperty(ref _value.Selected, value, SelectedProperty); }
        }

        struct NotifyRecord
        {
            public Belsavio.DataModels.BookmarkType Type;
            public bool Selected;
        }

        public BookmarkTypeContentModel(Belsavio.DataModels.BookmarkType type, bool selected)
        {
            // The constructor goes through the setters, so the values are stored via SetProperty
            // rather than by direct field writes.
            Type = type;
            Selected = selected;
        }
    }
}
