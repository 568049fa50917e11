/*
 * Defines the request for a story summary looked up by integer id and the response carrying a
 * title and an array of template ids. Each class registers its fields with TypeRepository by wire
 * name and index, and its IRecordAccessor methods map the same indices to properties. The
 * registered order and the switch cases must therefore stay in step.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetFriendshipPointStorySummaryRequest : IRecordAccessor
    {
        public int Id { get; set; }
        
        public GetFriendshipPointStorySummaryRequest()
        {
        }

        public GetFriendshipPointStorySummaryRequest(
            int id
        )
        {
            Id = id;
        }

        public GetFriendshipPointStorySummaryRequest(
            GetFriendshipPointStorySummaryRequest x) : this(x.Id)
        {
        }

        static GetFriendshipPointStorySummaryRequest()
        {
            TypeRepository.Register(typeof(GetFriendshipPointStorySummaryRequest), new ComplexTypeInfo(
                typeof(GetFriendshipPointStorySummaryRequest),
                new[] { new RecordFieldInfo(typeof(int), "id", 0) },
                1287440304,
                New,
                null));
        }

        private static GetFriendshipPointStorySummaryRequest New()
        {
            return new GetFriendshipPointStorySummaryRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return Id;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0) Id = (int)value;
        }
    }
    public class GetFriendshipPointStorySummaryResponse : IRecordAccessor
    {
        public string Title { get; set; }
        public int[] TemplateIds { get; set; }
        
        public GetFriendshipPointStorySummaryResponse()
        {
        }

        public GetFriendshipPointStorySummaryResponse(
            string title,
            IEnumerable<int> templateIds
        )
        {
            Title = title;
            // ToArray makes a new array, so a copy never shares its TemplateIds with the source;
            // null input leaves the property null.
            if (templateIds != null) TemplateIds = templateIds.ToArray();
        }

        /// <summary>
        /// For example, copying a response with TemplateIds {3, 5} yields a new array {3, 5};
        /// changing one array does not alter the other.
        /// </summary>
        public GetFriendshipPointStorySummaryResponse(
            GetFriendshipPointStorySummaryResponse x) : this(x.Title, x.TemplateIds)
        {
        }

        static GetFriendshipPointStorySummaryResponse()
        {
            // Registers two fields, "title" at index 0 and "template_ids" at index 1; these are
            // the indices that Get and Set switch on.
            TypeRepository.Register(typeof(GetFriendshipPointStorySummaryResponse), new ComplexTypeInfo(
                typeof(GetFriendshipPointStorySummaryResponse),
                new[]
                {
                    new RecordFieldInfo(typeof(string), "title", 0),
                    new RecordFieldInfo(typeof(int[]), "template_ids", 1)
                },
                710071723,
                New,
                null));
        }

        private static GetFriendshipPointStorySummaryResponse New()
        {
            return new GetFriendshipPointStorySummaryResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Title;
                case 1: return TemplateIds;
            }
            // Indices outside 0 and 1 return null, the same value a null Title returns, so callers
            // cannot tell the two apart from the result alone.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Title = (string)value; break;
                case 1: TemplateIds = (int[])value; break;
            }
        }
    }
}
