/*
 * Undefined is 0, then Middle, High and Ten are 1 to 3.
 */
namespace Belsavio.DataModels
{
    public enum AllianceGiftQuantityType
    {
        Undefined,
        Middle,
        High,
        Ten,
    }
}
