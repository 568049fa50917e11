/*
 * Holds a master row with an integer id and an integer boost rate, registered with TypeRepository
 * in the static constructor. Both fields are numeric. Each can be read and written as a boxed
 * object through Get and Set, or as a Number through GetNumber and SetNumber, always at the same
 * indexes: 0 for Id and 1 for BoostRate. The row also exposes its id as an Identity.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class TroopsSuiteBoostMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        public int Id { get; set; }

        public int BoostRate { get; set; }

        public TroopsSuiteBoostMaster()
        {
        }

        public TroopsSuiteBoostMaster(int id, int boostRate)
        {
            Id = id;
            BoostRate = boostRate;
        }

        static TroopsSuiteBoostMaster()
        {
            // The flag is true for both fields, matching the two cases that GetNumber and
            // SetNumber handle.
            TypeRepository.Register(typeof(TroopsSuiteBoostMaster), new ComplexTypeInfo(
                typeof(TroopsSuiteBoostMaster),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(int), "boost_rate", 1, true),
                },
                1500404966,
                () => new TroopsSuiteBoostMaster(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return BoostRate;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
                case 1: return (Number)BoostRate;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Set needs a boxed int exactly, so a boxed long or null throws while unboxing;
                // SetNumber takes a Number and converts it instead.
                case 0: Id = (int)value; break;
                case 1: BoostRate = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: BoostRate = (int)value; break;
            }
        }


        /// <summary>
        /// Id here binds to the int property, because an explicit interface member cannot be named
        /// by simple name. The identity is therefore built from the same value stored at index 0.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();
    }
}
