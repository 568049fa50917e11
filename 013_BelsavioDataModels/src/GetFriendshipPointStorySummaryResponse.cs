/*
 * Returns a title and a list of template ids as a value-type record. Index 0 is Title and index 1
 * is TemplateIds in the registration, in Get and in Set. Neither field is flagged true, so the
 * number accessors have no cases.
 */
using System;

using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GetFriendshipPointStorySummaryResponse : IRecordAccessor, IRecordNumberAccessor
	{
		public String Title { get; set; }
		
		public Int32[] TemplateIds { get; set; }
		
		public GetFriendshipPointStorySummaryResponse( String title, Int32[] templateIds )
		{
			this.Title = title;
			this.TemplateIds = templateIds;
		}
		
		static GetFriendshipPointStorySummaryResponse()
		{
			// The order of this field array sets the indices, so inserting a field means
			// renumbering every switch below.
			TypeRepository.Register( typeof( GetFriendshipPointStorySummaryResponse ), new ComplexTypeInfo( typeof( GetFriendshipPointStorySummaryResponse ), new RecordFieldInfo[]{ new RecordFieldInfo( typeof( String ), "title", 0, false ), new RecordFieldInfo( typeof( Int32[] ), "template_ids", 1, false ) }, 398904905, () => new GetFriendshipPointStorySummaryResponse(), null ) );
		}

		object IRecordAccessor.Get(Int32 index)
		{
			switch (index) {
				case 0: return Title;
				case 1: return TemplateIds;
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
				case 0: Title = (String)value; break;
				// The array is stored as given, and a null value leaves TemplateIds null.
				case 1: TemplateIds = (Int32[])value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
		{
			switch (index) {
			}
		}
    }
}
