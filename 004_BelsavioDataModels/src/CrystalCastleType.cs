/*
 * Two codes, 0x01 and 0x02; 0 matches no member.
 */
namespace Belsavio.DataModels
{
    public enum CrystalCastleType
    {
        Actual = 0x01,
        Part   = 0x02,
    }
}
