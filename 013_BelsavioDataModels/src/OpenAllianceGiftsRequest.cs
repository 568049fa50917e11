/*
 * Carries the alliance gift ids to open as a request record. It is registered with one array field
 * at index 0, and only the object accessors serve that field.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct OpenAllianceGiftsRequest : IRecordAccessor, IRecordNumberAccessor
	{
		public int[] Ids { get; set; }

		public OpenAllianceGiftsRequest(int[] ids)
		{
			Ids = ids;
		}

		static OpenAllianceGiftsRequest()
		{
			TypeRepository.Register(
				typeof(OpenAllianceGiftsRequest),
				new ComplexTypeInfo(
					typeof(OpenAllianceGiftsRequest),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(int[]), "ids", 0, false),
					},
				1562348997, () => new OpenAllianceGiftsRequest(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Ids;
				default: return null;
			}
		}

		/// <summary>
		/// An int array has no single numeric form, so every index returns the default Number and
		/// SetNumber ignores its input.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// A null value stores a null array, and any value that is not an int[] makes the
				// cast throw InvalidCastException.
				case 0: Ids = (int[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
			}
		}
	}
}
