/*
 * Selection message for a field detail, holding the inventory holder of the selected detail and a
 * nullable FieldTransition reply shared by the typed and untyped response interfaces.
 */
using WelneLio.Inventories;
using Belsavio.DataModels;
using GeneratedCommon.Tasks;
using TaskInteraction;
using CancelReason = Belsavio.Models.FieldObjectSelection.CancelReason;

namespace Belsavio.Models.FieldObjectSelection
{
    public class FieldDetailSelected : FieldObjectSelected, IResponsiveMessage<FieldTransition?>, IResponsiveMessage
    {
        public InventoryItemHolder<FieldDetail> DetailHolder { get; }
        public FieldDetailSelected(InventoryItemHolder<FieldDetail> detailHolder, World world, CancellationTokenBundle<CancelReason> ct)
            : base(world, ct)
        {
            DetailHolder = detailHolder;
        }

        public FieldTransition? Response { get; set; }

        object IResponsiveMessage.Response
        {
            get { return Response; }
            // Setting null here leaves the typed Response null, meaning no transition.
            set { Response = (FieldTransition?)value; }
        }
    }
}
