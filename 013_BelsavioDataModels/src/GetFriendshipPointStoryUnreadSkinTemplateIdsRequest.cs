/*
 * Holds one template id as a value-type record. The static constructor registers it as the only
 * field, at index 0 with a true flag, and all four accessors route that index to TemplateId. Other
 * indices read as null or default(Number), and writes to them are ignored.
 */
using System;

using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GetFriendshipPointStoryUnreadSkinTemplateIdsRequest : IRecordAccessor, IRecordNumberAccessor
	{
		public Int32 TemplateId { get; set; }
		
		public GetFriendshipPointStoryUnreadSkinTemplateIdsRequest( Int32 templateId )
		{
			this.TemplateId = templateId;
		}
		
		static GetFriendshipPointStoryUnreadSkinTemplateIdsRequest()
		{
			TypeRepository.Register( typeof( GetFriendshipPointStoryUnreadSkinTemplateIdsRequest ), new ComplexTypeInfo( typeof( GetFriendshipPointStoryUnreadSkinTemplateIdsRequest ), new RecordFieldInfo[]{ new RecordFieldInfo( typeof( Int32 ), "template_id", 0, true ) }, 1979151175, () => new GetFriendshipPointStoryUnreadSkinTemplateIdsRequest(), null ) );
		}

        object IRecordAccessor.Get(Int32 index)
        {
            switch (index) {
                case 0: return TemplateId;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index) {
                // Int32 converts to Number with no null case, so index 0 always yields a value.
                case 0: return (Number)TemplateId;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index) {
                case 0: TemplateId = (Int32)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index) {
                // This changes only the boxed copy reached through the interface, so a caller
                // holding an unboxed copy still sees the old TemplateId.
                case 0: TemplateId = (Int32)value; break;
            }
        }
	}
}
