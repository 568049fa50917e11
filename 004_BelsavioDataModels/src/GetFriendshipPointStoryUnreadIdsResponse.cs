/*
 * Holds a response whose only field is an int array of template ids, registered with
 * TypeRepository under the field name "template_ids" at index 0 and read or written by that index
 * through IRecordAccessor.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetFriendshipPointStoryUnreadIdsResponse : IRecordAccessor
    {
        public int[] TemplateIds { get; set; }
        
        public GetFriendshipPointStoryUnreadIdsResponse()
        {
        }

        public GetFriendshipPointStoryUnreadIdsResponse(
            IEnumerable<int> templateIds
        )
        {
            // A null sequence leaves TemplateIds null; otherwise ToArray stores a fresh array, so
            // an input array of {7, 9} is copied and later edits to that input do not show here.
            if (templateIds != null) TemplateIds = templateIds.ToArray();
        }

        public GetFriendshipPointStoryUnreadIdsResponse(
            GetFriendshipPointStoryUnreadIdsResponse x) : this(x.TemplateIds)
        {
        }

        static GetFriendshipPointStoryUnreadIdsResponse()
        {
            TypeRepository.Register(typeof(GetFriendshipPointStoryUnreadIdsResponse), new ComplexTypeInfo(
                typeof(GetFriendshipPointStoryUnreadIdsResponse),
                new[] { new RecordFieldInfo(typeof(int[]), "template_ids", 0) },
                1332346451,
                New,
                null));
        }

        private static GetFriendshipPointStoryUnreadIdsResponse New()
        {
            return new GetFriendshipPointStoryUnreadIdsResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return TemplateIds;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0) TemplateIds = (int[])value;
        }
    }
}
