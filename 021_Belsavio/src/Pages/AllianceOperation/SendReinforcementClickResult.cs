/*
 * An immutable pair returned from a reinforcement click: the chosen field's details and a
 * remaining capacity figure, both set once in the constructor.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.AllianceOperation
{
    public class SendReinforcementClickResult
    {
        public SendReinforcementClickResult(FieldDetail fieldDetail, long capacityRemainder)
        {
            FieldDetail = fieldDetail;
            CapacityRemainder = capacityRemainder;
        }

        public FieldDetail FieldDetail { get; private set; }

        public long CapacityRemainder { get; private set; }
    }
}
