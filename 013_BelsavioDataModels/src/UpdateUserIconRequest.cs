/*
 * Carries the id of the icon to use, as a request body with one int field. That field can be read
 * both as a boxed object and as a Number. Unlike the text-only requests, GetNumber and SetNumber
 * handle index 0 here.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct UpdateUserIconRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int Id { get; set; }

        public UpdateUserIconRequest(int id)
        {
            this.Id = id;
        }

        static UpdateUserIconRequest()
        {
            TypeRepository.Register(typeof(UpdateUserIconRequest), new ComplexTypeInfo(typeof(UpdateUserIconRequest), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),

            }, 1214460857, () => new UpdateUserIconRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                // The number accessors convert through the Number casts, while Get boxes the int
                // instead.
                case 0: return (Number)this.Id;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unboxing throws for a null value and also for a boxed number of another type,
                // such as a long.
                case 0: this.Id = (int)value; return;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; return;
            }
        }
    }
}
