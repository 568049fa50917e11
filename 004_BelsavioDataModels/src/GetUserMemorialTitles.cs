/*
 * Defines a request for memorial titles, where both the world id and the user id may be null, and
 * a response carrying MemorialTitleDetail entries. Each class registers its positional field
 * layout with TypeRepository in a static constructor, and IRecordAccessor Get and Set follow that
 * layout by index. Neither class takes a repository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
    public class GetUserMemorialTitlesRequest : IRecordAccessor
    {
        public int? WorldId { get; set; }

        public int? UserId { get; set; }

        public GetUserMemorialTitlesRequest() { }

        /// <summary>
        /// Either argument may be null. Unlike the achievements request, UserId here is nullable,
        /// so Set accepts null at index 1 as well.
        /// </summary>
        public GetUserMemorialTitlesRequest(int? worldId, int? userId)
        {
            WorldId = worldId;
            UserId = userId;
        }

        public GetUserMemorialTitlesRequest(GetUserMemorialTitlesRequest x) : this(x.WorldId, x.UserId)
        { }

        static GetUserMemorialTitlesRequest()
        {
            // Both fields are int?, registered at positions 0 and 1 to match the switches below.
            TypeRepository.Register(typeof(GetUserMemorialTitlesRequest), new ComplexTypeInfo(typeof(GetUserMemorialTitlesRequest), new[]
            {
                new RecordFieldInfo(typeof(int?), "world_id", 0),
                new RecordFieldInfo(typeof(int?), "user_id", 1),
            }, 331444623, New, null));
        }

        static GetUserMemorialTitlesRequest New()
        {
            return new GetUserMemorialTitlesRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return WorldId;
                // A UserId with no value is returned as null, and one with a value as a boxed int.
                case 1: return UserId;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Both cases cast to int?, so null clears the field rather than throwing. A
                // non-int value throws InvalidCastException.
                case 0: WorldId = (int?) value; break;
                case 1: UserId = (int?) value; break;
            }
        }

    }
    public class GetUserMemorialTitlesResponse : IRecordAccessor
    {
        public MemorialTitleDetail[] MemorialTitles { get; set; }

        public GetUserMemorialTitlesResponse() { }

        public GetUserMemorialTitlesResponse(IEnumerable<MemorialTitleDetail> memorialTitles)
        {
            // The caller's sequence is copied element by element through DeepClone into a new
            // array. Null leaves MemorialTitles null.
            if (memorialTitles != null) MemorialTitles = memorialTitles.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// A null x throws on access.
        /// </summary>
        public GetUserMemorialTitlesResponse(GetUserMemorialTitlesResponse x) : this(x.MemorialTitles)
        { }

        static GetUserMemorialTitlesResponse()
        {
            TypeRepository.Register(typeof(GetUserMemorialTitlesResponse), new ComplexTypeInfo(typeof(GetUserMemorialTitlesResponse), new[]
            {
                new RecordFieldInfo(typeof(MemorialTitleDetail[]), "memorial_titles", 0),
            }, 788437777, New, null));
        }

        static GetUserMemorialTitlesResponse New()
        {
            return new GetUserMemorialTitlesResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return MemorialTitles;
            }
            // Indexes other than 0 give null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unknown indexes are ignored.
                case 0: MemorialTitles = (MemorialTitleDetail[]) value; break;
            }
        }

    }
}
