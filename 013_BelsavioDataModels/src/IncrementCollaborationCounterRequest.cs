/*
 * Holds one int, Id, as a record. The static constructor registers its layout with TypeRepository,
 * and the accessor interfaces read and write it by field index 0.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct IncrementCollaborationCounterRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int Id { get; set; }

        public IncrementCollaborationCounterRequest(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Index 0 here must match every switch below. A plain default(...) value does not run this
        /// constructor.
        /// </summary>
        static IncrementCollaborationCounterRequest()
        {
            TypeRepository.Register(typeof(IncrementCollaborationCounterRequest), new ComplexTypeInfo(typeof(IncrementCollaborationCounterRequest), new[] {
                new RecordFieldInfo(typeof(int), "id", 0, true),
            }, -1126004122, () => default(IncrementCollaborationCounterRequest), null));
        }

        /// <summary>
        /// Indexes other than 0 return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
            }

            return default;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
            }

            return default;
        }

        /// <summary>
        /// The value must be a boxed int or the cast throws. Other indexes are ignored, and a call
        /// through an interface reference writes to a boxed copy of the struct.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; return;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; return;
            }
        }

    }
}
