/*
 * Carries an optional memorial title id, so a request can either name a title or send none. The
 * single int? field is registered with true, and both the object accessors and the Number
 * accessors handle it.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct UpdateUserMemorialTitleRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int? MemorialTitleId { get; set; }

        public UpdateUserMemorialTitleRequest(int? memorialTitleId)
        {
            this.MemorialTitleId = memorialTitleId;
        }

        static UpdateUserMemorialTitleRequest()
        {
            TypeRepository.Register(typeof(UpdateUserMemorialTitleRequest), new ComplexTypeInfo(typeof(UpdateUserMemorialTitleRequest), new[]
            {
                new RecordFieldInfo(typeof(int?), "memorial_title_id", 0, true),

            }, -594256756, () => new UpdateUserMemorialTitleRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // Boxing an int? that has no value gives null, so Get returns null for a missing
                // title, the same result as for an unknown index.
                case 0: return this.MemorialTitleId;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                // A missing id goes through the same cast as a present one, and this method adds
                // no check of its own.
                case 0: return (Number)this.MemorialTitleId;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Both a boxed int and null unbox to int?, so Set(0, null) clears the title.
                case 0: this.MemorialTitleId = (int?)value; return;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: this.MemorialTitleId = (int?)value; return;
            }
        }
    }
}
