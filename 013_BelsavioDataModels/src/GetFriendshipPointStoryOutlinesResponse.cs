/*
 * Returns an array of outlines as a value-type record with one field at index 0. Registration
 * lists that field with a false flag, and the number accessors have no cases, so numeric reads
 * give default(Number) and numeric writes do nothing.
 */
using System;

using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GetFriendshipPointStoryOutlinesResponse : IRecordAccessor, IRecordNumberAccessor
	{
		public ValiantFriendshipPointStoryOutline[] Outlines { get; set; }
		
		public GetFriendshipPointStoryOutlinesResponse( ValiantFriendshipPointStoryOutline[] outlines )
		{
			// Clearing the whole struct first leaves every field assigned before the Outlines
			// setter runs. The language requires this before a struct constructor may call a
			// member on this.
			this = default( GetFriendshipPointStoryOutlinesResponse );
			this.Outlines = outlines;
		}
		
		static GetFriendshipPointStoryOutlinesResponse()
		{
			TypeRepository.Register( typeof( GetFriendshipPointStoryOutlinesResponse ), new ComplexTypeInfo( typeof( GetFriendshipPointStoryOutlinesResponse ), new RecordFieldInfo[]{ new RecordFieldInfo( typeof( ValiantFriendshipPointStoryOutline[] ), "outlines", 0, false ) }, 1197873408, () => new GetFriendshipPointStoryOutlinesResponse(), null ) );
		}

		object IRecordAccessor.Get(Int32 index)
		{
			switch (index) {
				case 0: return Outlines;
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
				// The array is stored as given, not copied, so later changes the caller makes to
				// it show through Outlines.
				case 0: Outlines = (ValiantFriendshipPointStoryOutline[])value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
		{
			switch (index) {
			}
		}
    }
}
