/*
 * Discriminator values that WarEvent.New maps to concrete war event subclasses.
 */
namespace Belsavio.DataModels
{
    public enum WarEventType
    {
        CrystalCastleUniqueBoss,
        CrystalCastleDomination,
        CrystalCastleWishSelecting,
        LightMode,
        TimeAttack,
        Universe,
        DriftingFieldBoss,
    }
}
