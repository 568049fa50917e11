/*
 * Request record holding a single integer id in field "id" at index 0, registered with
 * TypeRepository by the static constructor and exposed by index through IRecordAccessor.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using MessagePack;
namespace Belsavio.DataModels
{
    public class GetAnnouncementDetailRequest : IRecordAccessor
    {
        /// <summary>
        /// Stays 0 when the record is built with the parameterless constructor or the New factory
        /// and never set.
        /// </summary>
        public int Id { get; set; }
        public GetAnnouncementDetailRequest(){}
        public GetAnnouncementDetailRequest(int id)
        {
            Id = id;
        }
        // clone constructor
        public GetAnnouncementDetailRequest(GetAnnouncementDetailRequest x) : this(x.Id){}
        static GetAnnouncementDetailRequest()
        {
            TypeRepository.Register(typeof(GetAnnouncementDetailRequest), new ComplexTypeInfo(
                typeof(GetAnnouncementDetailRequest),
                new []{
                    new RecordFieldInfo(typeof (int), "id", 0), 
                },
                queryKey: -2016443298,
                factory: New 
            ));
        }
        static GetAnnouncementDetailRequest New()
        {
            return new GetAnnouncementDetailRequest();
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // The id comes back boxed; any other index gives null.
                case 0: return Id;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // The value must be a boxed int; null throws NullReferenceException on
                    // unboxing and any other boxed type throws InvalidCastException.
                    Id = (int) value;
                    break;
            }
        }}
}
