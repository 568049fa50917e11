/*
 * Response holding one AnnouncementDetail in field "detail" at index 0, registered with
 * TypeRepository together with its New factory and read or written by index through
 * IRecordAccessor.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using MessagePack;
namespace Belsavio.DataModels
{
    public class GetAnnouncementDetailResponse : IRecordAccessor
    {
        public AnnouncementDetail Detail { get; set; }
        public GetAnnouncementDetailResponse(){}
        public GetAnnouncementDetailResponse(AnnouncementDetail detail)
        {
            // A null detail leaves Detail null; otherwise the response keeps a DeepClone result,
            // and the clone constructor relies on this path to copy another response.
            if (detail != null) Detail = detail.DeepClone();
        }
        // clone constructor
        public GetAnnouncementDetailResponse(GetAnnouncementDetailResponse x) : this(x.Detail){}
        static GetAnnouncementDetailResponse()
        {
            TypeRepository.Register(typeof(GetAnnouncementDetailResponse), new ComplexTypeInfo(
                typeof(GetAnnouncementDetailResponse),
                new []{
                    new RecordFieldInfo(typeof (global::Belsavio.DataModels.AnnouncementDetail), "detail", 0), 
                },
                queryKey: 1662676484,
                factory: New 
            ));
        }
        static GetAnnouncementDetailResponse New()
        {
            return new GetAnnouncementDetailResponse();
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Detail;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Unlike the constructor, Set stores the object as given without cloning; a
                    // value of another type throws InvalidCastException.
                    Detail = (global::Belsavio.DataModels.AnnouncementDetail) value;
                    break;
            }
        }}
}
