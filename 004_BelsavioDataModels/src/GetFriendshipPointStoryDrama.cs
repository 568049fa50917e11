/*
 * Defines the request and response records for fetching a drama by an integer id. Each class
 * registers its field layout with TypeRepository in its static constructor and exposes its fields
 * by index through IRecordAccessor, so generic code can create an empty instance through New and
 * fill it with Set. The response also takes a MasterRepository and passes it down to its Drama, so
 * that call belongs after the Drama is in place.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetFriendshipPointStoryDramaRequest : IRecordAccessor
    {
        public int Id { get; set; }
        
        public GetFriendshipPointStoryDramaRequest()
        {
        }

        public GetFriendshipPointStoryDramaRequest(
            int id
        )
        {
            Id = id;
        }

        /// <summary>
        /// Copies by delegating to the int constructor; passing a null x throws
        /// NullReferenceException when x.Id is read.
        /// </summary>
        public GetFriendshipPointStoryDramaRequest(
            GetFriendshipPointStoryDramaRequest x) : this(x.Id)
        {
        }

        static GetFriendshipPointStoryDramaRequest()
        {
            TypeRepository.Register(typeof(GetFriendshipPointStoryDramaRequest), new ComplexTypeInfo(
                typeof(GetFriendshipPointStoryDramaRequest),
                new[] { new RecordFieldInfo(typeof(int), "id", 0) },
                -1856859479,
                New,
                null));
        }

        private static GetFriendshipPointStoryDramaRequest New()
        {
            return new GetFriendshipPointStoryDramaRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return Id;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Casting a null value to int throws NullReferenceException; any index other than 0 is
            // ignored.
            if (index == 0) Id = (int)value;
        }
    }
    public class GetFriendshipPointStoryDramaResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        public Drama Drama { get; set; }

        protected MasterRepository _masters;

        public GetFriendshipPointStoryDramaResponse()
        {
        }

        public GetFriendshipPointStoryDramaResponse(
            Drama drama
        )
        {
            // A null drama leaves the property null; otherwise the property holds the result of
            // DeepClone rather than the argument itself.
            Drama = drama?.DeepClone();
        }

        public GetFriendshipPointStoryDramaResponse(
            GetFriendshipPointStoryDramaResponse x) : this(x.Drama)
        {
        }

        static GetFriendshipPointStoryDramaResponse()
        {
            TypeRepository.Register(typeof(GetFriendshipPointStoryDramaResponse), new ComplexTypeInfo(
                typeof(GetFriendshipPointStoryDramaResponse),
                new[] { new RecordFieldInfo(typeof(Drama), "drama", 0) },
                1767544726,
                New,
                null));
        }

        private static GetFriendshipPointStoryDramaResponse New()
        {
            return new GetFriendshipPointStoryDramaResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return Drama;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Assigning here does not pass on _masters, so a Drama set after SetRepository has not
            // received the repository.
            if (index == 0) Drama = (Drama)value;
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            (Drama)?.SetRepository(repository);
        }
    }
}
