/*
 * Response carrying an array of MemorialTitleDetail records in field "memorial_titles" at index 0,
 * registered with TypeRepository and read or written by index through IRecordAccessor. It
 * implements no IDependent interface, so it holds no repository.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using MessagePack;
namespace Belsavio.DataModels
{
    public class GetAllianceMemorialTitlesResponse : IRecordAccessor
    {
        public MemorialTitleDetail[] MemorialTitles { get; set; }
        public GetAllianceMemorialTitlesResponse(){}
        public GetAllianceMemorialTitlesResponse(IEnumerable<MemorialTitleDetail> memorialTitles)
        {
            // Each element passes through DeepClone into a new array, and the clone constructor
            // reuses this path, so a copy holds DeepClone results rather than the source's
            // elements; null input leaves the property null.
            if (memorialTitles != null) MemorialTitles = memorialTitles.Select(a => a.DeepClone()).ToArray();
        }
        // clone constructor
        public GetAllianceMemorialTitlesResponse(GetAllianceMemorialTitlesResponse x) : this(x.MemorialTitles){}
        static GetAllianceMemorialTitlesResponse()
        {
            TypeRepository.Register(typeof(GetAllianceMemorialTitlesResponse), new ComplexTypeInfo(
                typeof(GetAllianceMemorialTitlesResponse),
                new []{
                    new RecordFieldInfo(typeof (global::Belsavio.DataModels.MemorialTitleDetail[]), "memorial_titles", 0), 
                },
                queryKey: -1880816980,
                factory: New 
            ));
        }
        static GetAllianceMemorialTitlesResponse New()
        {
            return new GetAllianceMemorialTitlesResponse();
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return MemorialTitles;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Set stores the given array reference as is, without cloning, so the record
                    // and the caller share that array.
                    MemorialTitles = (global::Belsavio.DataModels.MemorialTitleDetail[]) value;
                    break;
            }
        }}
}
