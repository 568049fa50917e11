/*
 * How a quantity is shown: Hidden is 0, the default, then AvailableQuantity is 1 and Quantity is
 * 2.
 */
namespace Belsavio.DataModels
{
    public enum QuantityDisplayMode
    {
        Hidden         = 0,
        AvailableQuantity    = 1,
        Quantity      = 2,
    }
}
