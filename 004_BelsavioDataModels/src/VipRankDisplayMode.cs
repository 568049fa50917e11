/*
 * VIP rank display: Open is 0, the default, and Hide is 1.
 */
namespace Belsavio.DataModels
{
    public enum VipRankDisplayMode
    {
        Open = 0,
        Hide = 1, // for PV
    }
}
