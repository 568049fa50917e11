/*
 * Integer state ids used by the memorial title navigator.
 */
namespace Belsavio.Pages.MemorialTitle
{
    internal static class MemorialTitleVisualState
    {
        public const int Close = 0;
        public const int MemorialTitleSelection = 1;
        public const int ShowMemorialTitle = 101;
    }
}
