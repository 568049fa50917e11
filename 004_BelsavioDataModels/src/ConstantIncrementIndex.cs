/*
 * Two index codes: Energy is 0 and Life is 1.
 */
namespace Belsavio.DataModels
{
    public enum ConstantIncrementIndex
    {
        Energy = 0x00,
        Life   = 0x01,
    }
}
