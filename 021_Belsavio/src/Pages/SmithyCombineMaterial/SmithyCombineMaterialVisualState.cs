/*
 * Integer identifiers for this page's three visual states, with Close as zero.
 */
namespace Belsavio.Pages.SmithyCombineMaterial
{
    internal class SmithyCombineMaterialVisualState
    {
        public const int Close = 0;
        public const int SmithyCombineMaterialSelection = 1;
        public const int SmithyCombineMaterial = 2;
    }
}
