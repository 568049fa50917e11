/*
 * Returns the held castle as a CrystalCastleActual, or null when the detail or its castle is null
 * or the castle is a different type.
 */
namespace Belsavio.DataModels
{
    public static class FieldDetailExtensions
    {
        public static CrystalCastleActual GetCrystalCastleActual(this FieldDetailCrystalCastle detail) =>
            detail?.CrystalCastle as CrystalCastleActual;
    }
}
