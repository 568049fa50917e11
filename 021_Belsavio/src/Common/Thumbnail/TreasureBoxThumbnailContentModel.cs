
/*
 * Wraps a treasure box master for thumbnails. The owned-box constructor takes the box's held
 * quantity and a display mode that defaults to Quantity, while the master-only one hides the
 * quantity and uses a count of 1.
 */
using UnityEngine;
using Belsavio.DataModels;

namespace Belsavio.Common.Thumbnail
{
    public class TreasureBoxThumbnailContentModel : ThumbnailContentModelBase
    {
        public TreasureBoxThumbnailContentModel(TreasureBox treasureBox, QuantityDisplayMode displayMode = QuantityDisplayMode.Quantity)
            : base(displayMode, treasureBox.Quantity)
        {
            TreasureBox = treasureBox.TreasureBoxMaster;
        }

        public TreasureBoxThumbnailContentModel(TreasureBoxMaster treasureBox)
            : base(QuantityDisplayMode.Hidden, 1)
        {
            TreasureBox = treasureBox;
        }

        public string Name { get { return TreasureBox.Info.Name; } }

        public TreasureBoxMaster TreasureBox { get; private set; }
    }
}
