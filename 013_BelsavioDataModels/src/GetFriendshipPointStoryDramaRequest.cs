/*
 * Holds one integer id as a value-type record that its static constructor registers with
 * TypeRepository. Get, Set and their number counterparts all address that id at index 0 and treat
 * any other index as absent.
 */
using System;

using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GetFriendshipPointStoryDramaRequest : IRecordAccessor, IRecordNumberAccessor
	{
		public Int32 Id { get; set; }
		
		public GetFriendshipPointStoryDramaRequest( Int32 id )
		{
			this.Id = id;
		}
		
		static GetFriendshipPointStoryDramaRequest()
		{
			// The true flag appears on exactly the fields that GetNumber and SetNumber handle,
			// here the id at index 0.
			TypeRepository.Register( typeof( GetFriendshipPointStoryDramaRequest ), new ComplexTypeInfo( typeof( GetFriendshipPointStoryDramaRequest ), new RecordFieldInfo[]{ new RecordFieldInfo( typeof( Int32 ), "id", 0, true ) }, 1617473132, () => new GetFriendshipPointStoryDramaRequest(), null ) );
		}

        object IRecordAccessor.Get(Int32 index)
        {
            switch (index) {
                case 0: return Id;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index) {
                case 0: return (Number)Id;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index) {
                // Because this is a struct, Set through the interface changes the boxed copy the
                // caller holds, not any variable the struct was copied from. A null value throws
                // when unboxed to Int32.
                case 0: Id = (Int32)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index) {
                case 0: Id = (Int32)value; break;
            }
        }
	}
}
