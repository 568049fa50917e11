/*
 * Holds one int, HeroTemplateId, as a record registered with TypeRepository under the field name
 * hero_template_id. It is read and written by index through the record accessor interfaces.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct InitializeHeroRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int HeroTemplateId { get; set; }

        public InitializeHeroRequest(int heroTemplateId)
        {
            HeroTemplateId = heroTemplateId;
        }

        static InitializeHeroRequest()
        {
            // The field's index 0 must stay in step with the accessor switches below. The factory
            // supplies a zeroed instance.
            TypeRepository.Register(typeof(InitializeHeroRequest), new ComplexTypeInfo(typeof(InitializeHeroRequest), new[] {
                new RecordFieldInfo(typeof(int), "hero_template_id", 0, true),
            }, 967184436, () => default(InitializeHeroRequest), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return HeroTemplateId;
            }

            return default;
        }

        /// <summary>
        /// Any index other than 0 yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)HeroTemplateId;
            }

            return default;
        }

        /// <summary>
        /// A value that is not a boxed int makes the cast throw. Through an interface reference the
        /// write changes a boxed copy, not the caller's variable.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: HeroTemplateId = (int)value; return;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: HeroTemplateId = (int)value; return;
            }
        }

    }
}
