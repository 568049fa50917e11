/*
 * Holds the shared CrystalCastle position as a static PositionIndex at (512, 512).
 */
namespace Belsavio.DataModels
{
    public static class PositionIndexConstant
    {
        public static PositionIndex CrystalCastle = new PositionIndex(512,512);
    }
}
