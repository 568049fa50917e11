using Belsavio.DataModels;
using WelneLio;
using System.Linq;

namespace Belsavio.Pages.Field
{
    public class FieldSearchDialogModel
    {
        public FieldSearchDialogModel(PositionIndex positionIndex, World world, SmallMasterConstantPotisions potions)
        {
            this.PositionIndex = positionIndex;
            this.WorldType = world.WorldType;
            this.WorldDimention = new PositionIndex(world.TerrainMaster.Width, world.TerrainMaster.Height);
            this.CrystalCastlePosition = world.TerrainMaster.CrystalCastlePosition;
            this.ShortcutPositionInfos = potions.FieldSearchPositions.Where(x => x.TerrainId == world.TerrainId).ToArray();
        }

        /// <summary>
        /// 現在表示している座標
        /// </summary>
        public PositionIndex PositionIndex { get; set; }

        public WorldType WorldType { get; private set; }

        public PositionIndex WorldDimention { get; private set; }

        public PositionIndex CrystalCastlePosition { get; private set; }

        public FieldSearchPositionInfo[] ShortcutPositionInfos { get; private set; }
    }
}
