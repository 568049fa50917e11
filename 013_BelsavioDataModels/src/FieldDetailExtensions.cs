/*
 * Returns the detail's CrystalCastle only when it is a CrystalCastleActual, and null when the
 * detail is null or holds another kind.
 */
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public static class FieldDetailExtensions
    {
      public static CrystalCastleActual GetCrystalCastleActual(this FieldDetailCrystalCastle detail)
      {
        return detail?.CrystalCastle as CrystalCastleActual;
      }
    }
}
