/*
 * Valiant states: Free is 0, the default, then Party is 1 and Constant is 2.
 */
namespace Belsavio.DataModels
{
    public enum ValiantStatus
    {
        Free     = 0,
        Party    = 1,
        Constant = 2,
    }
}
