/*
 * Holds a master row with an integer id and two integer probability values, registered with
 * TypeRepository in the static constructor at indexes 0, 1 and 2. All three fields are flagged
 * numeric, so each can be read or written as a boxed object through Get and Set and as a Number
 * through GetNumber and SetNumber. Both accessor pairs must keep the same index for each field.
 * The id is also exposed as an Identity through IIdentifiable.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class UniqueCityWalkerGroupProbabilityMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        public int Id { get; set; }

        public int Probability { get; set; }

        public int MessageProbability { get; set; }

        public UniqueCityWalkerGroupProbabilityMaster()
        {
        }

        public UniqueCityWalkerGroupProbabilityMaster(int id, int probability, int messageProbability)
        {
            Id = id;
            Probability = probability;
            MessageProbability = messageProbability;
        }

        static UniqueCityWalkerGroupProbabilityMaster()
        {
            // The index order here must match the case labels in the accessors below. Adding a
            // field means a new index and a new case in each of the four accessors.
            TypeRepository.Register(typeof(UniqueCityWalkerGroupProbabilityMaster), new ComplexTypeInfo(
                typeof(UniqueCityWalkerGroupProbabilityMaster),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(int), "probability", 1, true),
                    new RecordFieldInfo(typeof(int), "message_probability", 2, true),
                },
                -1930376792,
                () => new UniqueCityWalkerGroupProbabilityMaster(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Probability;
                case 2: return MessageProbability;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
                case 1: return (Number)Probability;
                case 2: return (Number)MessageProbability;
                // Indexes other than 0 to 2 give default(Number).
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A boxed value that is not exactly int, or null, throws while unboxing.
                case 0: Id = (int)value; break;
                case 1: Probability = (int)value; break;
                case 2: MessageProbability = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Probability = (int)value; break;
                case 2: MessageProbability = (int)value; break;
            }
        }


        /// <summary>
        /// Id binds to the int property here, so the identity is built from the value at index 0.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();
    }
}
