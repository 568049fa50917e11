/*
 * Wraps a game model and creates bookmark pages that reach the game's bookmark through this group.
 */
using Belsavio.Models;

namespace Belsavio.Pages.Bookmark
{
    public class BookmarkGroupModel
    {
        private readonly GameModel _game;
        public BookmarkGroupModel(GameModel game)
        {
            _game = game;
        }

        public BookmarkPageModel GetBookmark()
        {
            return new BookmarkPageModel(this);
        }

        /// <summary>
        /// Read from the game on each access, not stored here.
        /// </summary>
        internal BookmarkModel BookmarkModel => _game.Bookmark;
    }
}
