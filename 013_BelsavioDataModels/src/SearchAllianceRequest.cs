/*
 * Carries a single search word as a struct record registered with TypeRepository; its only field
 * is a string, so the Number accessors hold nothing.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct SearchAllianceRequest : IRecordAccessor, IRecordNumberAccessor
	{
		static SearchAllianceRequest()
		{
			TypeRepository.Register(typeof(SearchAllianceRequest), new ComplexTypeInfo(typeof(SearchAllianceRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(string), "word", 0, false)
			}, 1107425001, () => new SearchAllianceRequest(), null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Word;
				default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return Number.Zero;
			}
		}
		/// <summary>
		/// The struct is boxed when called through this interface, so Set changes the boxed copy,
		/// not a variable the caller still holds.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					Word = (string)value;
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
			}
		}
		public SearchAllianceRequest(string word)
		{
			Word = word;
		}

		public string Word { get; set; }
	}
}
