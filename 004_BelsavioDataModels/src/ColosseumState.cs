/*
 * Three explicit codes 0 to 2, with Preparing as the default.
 */
namespace Belsavio.DataModels
{
    public enum ColosseumState
    {
        Preparing = 0,
        Opening = 1,
        Closing = 2,
    }
}
