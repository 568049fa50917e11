/*
 * Base for field selection messages, holding the world where the selection happened and a
 * cancellation bundle typed by CancelReason.
 */
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using CancelReason = Belsavio.Models.FieldObjectSelection.CancelReason;

namespace Belsavio.Models.FieldObjectSelection
{
    public class FieldObjectSelected
    {
        public World World { get; }
        public CancellationTokenBundle<CancelReason> CancellationToken { get; }

        public FieldObjectSelected(World world, CancellationTokenBundle<CancelReason> ct)
        {
            World             = world;
            CancellationToken = ct;
        }
    }
}
