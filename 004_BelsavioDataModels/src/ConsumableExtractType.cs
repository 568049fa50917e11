/*
 * Three filter codes numbered 1 to 3, not flags; 0 matches none.
 */
namespace Belsavio.DataModels
{
    public enum ConsumableExtractType
    {
        Inventory         = 1,
        InventoryOrForSale = 2,
        All               = 3,
    }
}
