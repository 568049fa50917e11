/*
 * Decides whether a building type may be moved: Stronghold, Wall and Academy are fixed in place.
 */
namespace Belsavio.DataModels
{
    public static class BuildingMasterTypeExtensions
    {
        public static bool CanMove(this BuildingMasterType t)
        {
            switch (t)
            {
                case BuildingMasterType.Stronghold:
                case BuildingMasterType.Wall:
                case BuildingMasterType.Academy:
                    return false;
                // Every type not listed, including any added to the enum later, counts as movable.
                default:
                    return true;
            }
        }
    }
}
