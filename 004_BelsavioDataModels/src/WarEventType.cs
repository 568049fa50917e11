/*
 * War event kinds numbered 1 to 4: three crystal castle events, then LightMode.
 */
namespace Belsavio.DataModels
{
    public enum WarEventType
    {
        CrystalCastleUniqueBoss = 1,
        CrystalCastleDomination = 2,
        CrystalCastleWishSelecting = 3,
        LightMode = 4,
    }
}
