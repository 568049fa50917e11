/*
 * Result codes for the bookmark capacity dialog, and the kinds of bookmark view filter.
 */
namespace Belsavio.Common.Bookmark
{
    public enum BookmarkCapacityDialogMenuResult
    {
        Close,
        Extend,
        Remove,
    }

    public enum ViewBookmarkType
    {
        Favorite,
        Hostile,
        Friendly,
        All,
    }
}
