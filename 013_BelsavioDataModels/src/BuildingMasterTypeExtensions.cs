/*
 * Decides whether a building type can be moved: Stronghold, Wall, Academy and Expedition return
 * false, and every other value returns true, including values added to the enum later.
 */
namespace Belsavio.DataModels
{
    public static class BuildingMasterTypeExtensions
    {
        public static bool CanMove(this BuildingMasterType t)
        {
            // 移動不可の判定を入れる
            switch (t)
            {
            case BuildingMasterType.Stronghold:
            case BuildingMasterType.Wall:
            case BuildingMasterType.Academy:
            case BuildingMasterType.Expedition:
                return false;
            }

            return true;
        }
    }
}
