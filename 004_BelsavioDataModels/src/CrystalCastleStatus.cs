/*
 * Three codes: Free is 0, Dominating is 1 and Dominated is 2.
 */
namespace Belsavio.DataModels
{
    public enum CrystalCastleStatus
    {
        Free = 0,
        Dominating = 1,
        Dominated = 2,
    }
}
