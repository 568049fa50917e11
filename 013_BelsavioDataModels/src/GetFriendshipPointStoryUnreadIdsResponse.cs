/*
 * Returns a list of template ids as a value-type record with one field at index 0. Get and Set
 * read and write that array. GetNumber always gives default(Number) and SetNumber does nothing,
 * since no field here is handled numerically.
 */
using System;

using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GetFriendshipPointStoryUnreadIdsResponse : IRecordAccessor, IRecordNumberAccessor
	{
		public Int32[] TemplateIds { get; set; }
		
		public GetFriendshipPointStoryUnreadIdsResponse( Int32[] templateIds )
		{
			this.TemplateIds = templateIds;
		}
		
		static GetFriendshipPointStoryUnreadIdsResponse()
		{
			// "template_ids" is registered at index 0, the same index Get and Set use for
			// TemplateIds.
			TypeRepository.Register( typeof( GetFriendshipPointStoryUnreadIdsResponse ), new ComplexTypeInfo( typeof( GetFriendshipPointStoryUnreadIdsResponse ), new RecordFieldInfo[]{ new RecordFieldInfo( typeof( Int32[] ), "template_ids", 0, false ) }, 749407155, () => new GetFriendshipPointStoryUnreadIdsResponse(), null ) );
		}

		object IRecordAccessor.Get(Int32 index)
		{
			switch (index) {
				case 0: return TemplateIds;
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
				// Set through the interface writes to the boxed copy the caller holds, so the
				// caller must read results from that same boxed object.
				case 0: TemplateIds = (Int32[])value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
		{
			switch (index) {
			}
		}
    }
}
