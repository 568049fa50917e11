/*
 * Three permission states for the crystal castle wish, None through Decision, valued 0 to 2.
 */
namespace Belsavio.Pages.CrystalCastle {
    public enum CrystalCastleWishPermission {
        None,
        Showing,
        Decision,
    }
}
