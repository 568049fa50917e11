/*
 * Wraps one bookmark for display. It keeps the bookmark and its GlobalPosition as fixed references
 * and exposes Name and a preformatted Position string as notifying properties that BookmarkContent
 * watches.
 */
using System.ComponentModel;
using Belsavio.DataModels;
using JetBrains.Annotations;
using WelneLio.ComponentModel;

namespace Belsavio.Common.Bookmark
{
  public class BookmarkContentModel : DisposeOnDetachingBindableBase
  {
    private BookmarkContentModel.NotifyRecord _value;
    private static readonly PropertyChangedEventArgs NameProperty = new PropertyChangedEventArgs("Name");
    private static readonly PropertyChangedEventArgs PositionProperty = new PropertyChangedEventArgs("Position");

    public BookmarkContentModel(Belsavio.DataModels.Bookmark bookmark)
    {
      this.Bookmark = bookmark;
      this.GlobalPosition = bookmark.Position;
      this.Name = bookmark.Name;
      // Position holds only the display text from Format. GlobalPosition keeps the raw value that
      // the move button hands on for navigation.
      this.Position = bookmark.Position.Format();
    }

    [CanBeNull]
    public string Name
    {
      get
      {
        return this._value.Name;
      }
      set
      {
        // SetProperty compares the new value against the struct field and raises the "Name"
        // notification through the shared static args.
        this.SetProperty<string>(ref this._value.Name, value, BookmarkContentModel.NameProperty);
      }
    }

    [CanBeNull]
    public string Position
    {
      get
      {
        return this._value.Position;
      }
      set
      {
        this.SetProperty<string>(ref this._value.Position, value, BookmarkContentModel.PositionProperty);
      }
    }

    [NotNull]
    public Belsavio.DataModels.Bookmark Bookmark { get; private set; }

    [NotNull]
    public GlobalPosition GlobalPosition { get; private set; }

    /// <summary>
    /// Backing storage for the notifying properties, written by reference through SetProperty.
    /// </summary>
    private struct NotifyRecord
    {
      [CanBeNull]
      public string Name;
      [CanBeNull]
      public string Position;
    }
  }
}
