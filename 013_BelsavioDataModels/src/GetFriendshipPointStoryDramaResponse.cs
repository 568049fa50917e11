/*
 * Returns one Drama as a value-type record and lets a master repository reach it. Get and Set use
 * index 0 for Drama, and the number accessors have no cases. SetRepository keeps nothing on the
 * struct itself and only forwards the repository to Drama.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public struct GetFriendshipPointStoryDramaResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public Drama Drama { get; set; }
		
		public GetFriendshipPointStoryDramaResponse( Drama drama )
		{
			this.Drama = drama;
		}
		
		static GetFriendshipPointStoryDramaResponse()
		{
			TypeRepository.Register( typeof( GetFriendshipPointStoryDramaResponse ), new ComplexTypeInfo( typeof( GetFriendshipPointStoryDramaResponse ), new RecordFieldInfo[]{ new RecordFieldInfo( typeof( Drama ), "drama", 0, false ) }, 1221233397, () => new GetFriendshipPointStoryDramaResponse(), null ) );
		}

        object IRecordAccessor.Get(Int32 index)
        {
            switch (index) {
                case 0: return this.Drama;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index) {
            }
            return default(Number);
        }

        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index) {
                // A value that is not a Drama throws InvalidCastException, and null clears the
                // field.
                case 0: this.Drama = (Drama)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index) {
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Drama is a reference, so forwarding reaches the shared object even when this struct
			// is a boxed copy. When Drama is null the repository is dropped, and a Drama assigned
			// later never receives it.
			if( this.Drama != null ) this.Drama.SetRepository( repository );
		}
	}
}
