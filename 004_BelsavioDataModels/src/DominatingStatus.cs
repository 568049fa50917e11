/*
 * Three codes: Protecting is 0, Dominating is 1 and Freedom is 2.
 */
namespace Belsavio.DataModels
{
    public enum DominatingStatus
    {
        Protecting = 0x00,
        Dominating = 0x01,
        Freedom    = 0x02,
    }
}
