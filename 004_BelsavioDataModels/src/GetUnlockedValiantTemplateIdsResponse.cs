/*
 * Holds a response listing integer template ids. A static constructor registers its single
 * "template_ids" field with TypeRepository, and Get and Set reach that field by index 0. Because
 * the elements are plain ints, the constructors copy them with ToArray instead of cloning each
 * one.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
    public class GetUnlockedValiantTemplateIdsResponse : IRecordAccessor
    {
        public int[] TemplateIds { get; set; }

        public GetUnlockedValiantTemplateIdsResponse() { }

        public GetUnlockedValiantTemplateIdsResponse(IEnumerable<int> templateIds)
        {
            // ToArray always yields a new array, so the response never shares the caller's array.
            // Null leaves TemplateIds null, while an empty sequence gives an empty array.
            if (templateIds != null) TemplateIds = templateIds.ToArray();
        }

        /// <summary>
        /// A null x throws when TemplateIds is read.
        /// </summary>
        public GetUnlockedValiantTemplateIdsResponse(GetUnlockedValiantTemplateIdsResponse x) : this(x.TemplateIds)
        { }

        static GetUnlockedValiantTemplateIdsResponse()
        {
            TypeRepository.Register(typeof(GetUnlockedValiantTemplateIdsResponse), new ComplexTypeInfo(typeof(GetUnlockedValiantTemplateIdsResponse), new[]
            {
                new RecordFieldInfo(typeof(int[]), "template_ids", 0),
            }, -934862958, New, null));
        }

        static GetUnlockedValiantTemplateIdsResponse New()
        {
            return new GetUnlockedValiantTemplateIdsResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return TemplateIds;
            }
            // Indexes other than 0 return null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unknown indexes are ignored, and a wrongly typed value throws
                // InvalidCastException.
                case 0: TemplateIds = (int[]) value; break;
            }
        }

    }
}
