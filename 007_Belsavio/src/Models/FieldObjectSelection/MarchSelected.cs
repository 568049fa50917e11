/*
 * Selection message for a march, identified only by its job id, plus the base's world and
 * cancellation bundle.
 */
using Belsavio.DataModels;
using GeneratedCommon.Tasks;
using CancelReason = Belsavio.Models.FieldObjectSelection.CancelReason;

namespace Belsavio.Models.FieldObjectSelection
{
    public class MarchSelected : FieldObjectSelected
    {
        public int JobId { get; }

        public MarchSelected(int jobId, World world, CancellationTokenBundle<CancelReason> ct)
            : base(world, ct)
        {
            JobId = jobId;
        }
    }
}
