/*
 * Integer state keys for the others pages: Close is 0 and each later constant is one above the
 * previous, so Others is 1 and OthersAccount is 9.
 */
namespace Belsavio.Pages.Others
{
    internal class OthersVisualState
    {
        public const int Close = 0;
        public const int Others = (1);
        public const int OthersWorldSelection = (Others + 1);
        public const int OthersSystemGift = (OthersWorldSelection + 1);
        public const int OthersBlacklist = (OthersSystemGift + 1);
        public const int OthersGameOption = (OthersBlacklist + 1);
        public const int OthersPortableAccount = (OthersGameOption + 1);
        public const int OthersSupport = (OthersPortableAccount + 1);
        public const int OthersPreload = (OthersSupport + 1);
        public const int OthersAccount = (OthersPreload + 1);
    }
}
