/*
 * Returns a boolean unread flag and a list of skin template ids as a value-type record. Index 0 is
 * IsDefaultSkinStoriesUnread and index 1 is SkinTemplateIds, in the registration and in Get and
 * Set. Only the boolean is flagged true, and only it is reachable through GetNumber and SetNumber,
 * via the conversions that Number defines.
 */
using System;

using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GetFriendshipPointStoryUnreadSkinTemplateIdsResponse : IRecordAccessor, IRecordNumberAccessor
	{
		public Boolean IsDefaultSkinStoriesUnread { get; set; }
		
		public Int32[] SkinTemplateIds { get; set; }
		
		public GetFriendshipPointStoryUnreadSkinTemplateIdsResponse( Boolean isDefaultSkinStoriesUnread, Int32[] skinTemplateIds )
		{
			this.IsDefaultSkinStoriesUnread = isDefaultSkinStoriesUnread;
			this.SkinTemplateIds = skinTemplateIds;
		}
		
		static GetFriendshipPointStoryUnreadSkinTemplateIdsResponse()
		{
			TypeRepository.Register( typeof( GetFriendshipPointStoryUnreadSkinTemplateIdsResponse ), new ComplexTypeInfo( typeof( GetFriendshipPointStoryUnreadSkinTemplateIdsResponse ), new RecordFieldInfo[]{ new RecordFieldInfo( typeof( Boolean ), "is_default_skin_stories_unread", 0, true ), new RecordFieldInfo( typeof( Int32[] ), "skin_template_ids", 1, false ) }, 783603745, () => new GetFriendshipPointStoryUnreadSkinTemplateIdsResponse(), null ) );
		}

		object IRecordAccessor.Get(Int32 index)
		{
			switch (index) {
				case 0: return IsDefaultSkinStoriesUnread;
				case 1: return SkinTemplateIds;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index) {
				// The boolean passes through Number like the integer fields do, so index 0 works
				// for both accessor kinds while index 1 yields default(Number).
				case 0: return (Number)IsDefaultSkinStoriesUnread;
			}
			return default(Number);
		}
		
		void IRecordAccessor.Set(Int32 index, Object value)
		{
			switch (index) {
				// A null value throws when unboxed to Boolean, whereas the array field at index 1
				// accepts null.
				case 0: IsDefaultSkinStoriesUnread = (Boolean)value; break;
				case 1: SkinTemplateIds = (Int32[])value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
		{
			switch (index) {
				case 0: IsDefaultSkinStoriesUnread = (Boolean)value; break;
			}
		}
    }
}
