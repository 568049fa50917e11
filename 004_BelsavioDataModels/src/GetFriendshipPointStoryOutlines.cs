/*
 * Defines the request, keyed by a template id, and the response carrying an array of
 * ValiantFriendshipPointStoryOutline. Both register a single field at index 0 with TypeRepository
 * in their static constructors. Both also read and write that field by index through
 * IRecordAccessor, which is how a generic reader builds an instance through New and then fills it.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetFriendshipPointStoryOutlinesRequest : IRecordAccessor
    {
        public int TemplateId { get; set; }
        
        public GetFriendshipPointStoryOutlinesRequest()
        {
        }

        public GetFriendshipPointStoryOutlinesRequest(
            int templateId
        )
        {
            TemplateId = templateId;
        }

        public GetFriendshipPointStoryOutlinesRequest(
            GetFriendshipPointStoryOutlinesRequest x) : this(x.TemplateId)
        {
        }

        static GetFriendshipPointStoryOutlinesRequest()
        {
            TypeRepository.Register(typeof(GetFriendshipPointStoryOutlinesRequest), new ComplexTypeInfo(
                typeof(GetFriendshipPointStoryOutlinesRequest),
                new[] { new RecordFieldInfo(typeof(int), "template_id", 0) },
                -180189019,
                New,
                null));
        }

        /// <summary>
        /// Factory handed to TypeRepository; it returns an empty instance whose field stays at its
        /// default until Set is called.
        /// </summary>
        private static GetFriendshipPointStoryOutlinesRequest New()
        {
            return new GetFriendshipPointStoryOutlinesRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return TemplateId;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0) TemplateId = (int)value;
        }
    }
    public class GetFriendshipPointStoryOutlinesResponse : IRecordAccessor
    {
        public ValiantFriendshipPointStoryOutline[] Outlines { get; set; }
        
        public GetFriendshipPointStoryOutlinesResponse()
        {
        }

        public GetFriendshipPointStoryOutlinesResponse(
            IEnumerable<ValiantFriendshipPointStoryOutline> outlines
        )
        {
            // A null sequence leaves Outlines null rather than empty; otherwise each element is
            // passed through DeepClone into a new array, so the response never shares the caller's
            // array.
            if (outlines != null) Outlines = outlines.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// Copying goes through the sequence constructor, so the copy gets its own array of cloned
        /// outlines.
        /// </summary>
        public GetFriendshipPointStoryOutlinesResponse(
            GetFriendshipPointStoryOutlinesResponse x) : this(x.Outlines)
        {
        }

        static GetFriendshipPointStoryOutlinesResponse()
        {
            TypeRepository.Register(typeof(GetFriendshipPointStoryOutlinesResponse), new ComplexTypeInfo(
                typeof(GetFriendshipPointStoryOutlinesResponse),
                new[] { new RecordFieldInfo(typeof(ValiantFriendshipPointStoryOutline[]), "outlines", 0) },
                2110530582,
                New,
                null));
        }

        private static GetFriendshipPointStoryOutlinesResponse New()
        {
            return new GetFriendshipPointStoryOutlinesResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return Outlines;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Set stores the given array itself, without cloning, unlike the constructors; a value
            // of another array type throws InvalidCastException.
            if (index == 0) Outlines = (ValiantFriendshipPointStoryOutline[])value;
        }
    }
}
