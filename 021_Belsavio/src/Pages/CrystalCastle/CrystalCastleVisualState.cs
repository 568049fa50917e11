/*
 * Integer keys for the navigator's states; Close (0) has no state registered in the navigator.
 */
namespace Belsavio.Pages.CrystalCastle
{
    internal class CrystalCastleVisualState
    {
        public const int Close = 0;
        public const int CrystalCastle = 1;
        public const int CrystalCastleWish = 2;
        public const int CrystalCastleEffectiveTitleList = 3;
        public const int CrystalCastleEffectiveTitleUserSelection = 4;
    }
}
