/*
 * Selection message for a map cell, carrying its position, terrain code and cell master, plus a
 * nullable FieldTransition reply that is readable through both the typed and the untyped response
 * interface.
 */
using Belsavio.DataModels;
using GeneratedCommon.Tasks;
using TaskInteraction;
using CancelReason = Belsavio.Models.FieldObjectSelection.CancelReason;

namespace Belsavio.Models.FieldObjectSelection
{
    /// <summary>
    /// マップ上のセルが選択された。
    /// </summary>
    public class CellSelected : FieldObjectSelected, IResponsiveMessage<FieldTransition?>, IResponsiveMessage
    {
        public PositionIndex Position { get; }
        /// <summary>
        /// Private, set only by the constructor; nothing outside this class reads it.
        /// </summary>
        TerrainCode Code { get; }
        
        public CellMaster Master { get; }

        public CellSelected(
            PositionIndex position, TerrainCode code, CellMaster master,
            World world, CancellationTokenBundle<CancelReason> ct)
            : base(world, ct)
        {
            Position = position;
            Code = code;
            Master = master;
        }

        public FieldTransition? Response { get; set; }

        object IResponsiveMessage.Response
        {
            get { return Response; }
            // Unboxes to FieldTransition?, so setting null through the untyped view leaves the
            // typed Response null.
            set { Response = (FieldTransition?)value; }
        }
    }
}
