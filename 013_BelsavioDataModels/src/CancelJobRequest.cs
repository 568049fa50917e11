/*
 * Carries two integers, an id and a discriminator, for a job cancellation request and exposes them
 * to the record serializer by index 0 and 1. The metadata and a factory are registered once in the
 * static constructor.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;

    public struct CancelJobRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int Id { get; set; }
        public int Discriminator { get; set; }

        public CancelJobRequest(int id, int discriminator)
        {
            Id = id;
            Discriminator = discriminator;
        }

        static CancelJobRequest()
        {
            TypeRepository.Register(typeof(CancelJobRequest), new ComplexTypeInfo(typeof(CancelJobRequest), new[] {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int), "discriminator", 1, true),
                }, -1587356131, () => new CancelJobRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return Id;
            case 1: return Discriminator;
            }
            return null;
        }

        /// <summary>
        /// Each int converts to Number through an explicit cast; an index outside 0 to 1 falls
        /// through to a default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0: return (Number)Id;
            case 1: return (Number)Discriminator;
            }
            return new Number();
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            // Unboxing needs an exact int, so a boxed long or a null here throws.
            case 0: Id = (int)value; break;
            case 1: Discriminator = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            // Indexes other than 0 and 1 are ignored without error.
            case 0: Id = (int)value; break;
            case 1: Discriminator = (int)value; break;
            }
        }
    }
}
