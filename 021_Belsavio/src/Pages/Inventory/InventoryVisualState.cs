/*
 * Integer state identifiers for the inventory navigator, with Close as zero.
 */
namespace Belsavio.Pages.Inventory
{
    class InventoryVisualState
    {
        public const int Close = default(int);
        public const int Inventory = 1;

    }
}
