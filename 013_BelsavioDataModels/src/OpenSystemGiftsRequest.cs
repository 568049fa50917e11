/*
 * Carries the gift ids for opening system gifts as a request record with one array field at index
 * 0. It is a class with an explicit parameterless constructor, which the registered factory calls
 * to build a fresh instance; Set then changes that object in place.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class OpenSystemGiftsRequest : IRecordAccessor, IRecordNumberAccessor
	{
		public int[] GiftIds { get; set; }

		public OpenSystemGiftsRequest() { }

		public OpenSystemGiftsRequest(int[] giftIds)
		{
			GiftIds = giftIds;
		}

		static OpenSystemGiftsRequest()
		{
			TypeRepository.Register(
				typeof(OpenSystemGiftsRequest),
				new ComplexTypeInfo(
					typeof(OpenSystemGiftsRequest),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(int[]), "gift_ids", 0, false),
					},
				713750173, () => new OpenSystemGiftsRequest(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return GiftIds;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
			}
		}

		/// <summary>
		/// A null value leaves GiftIds null, and any value that is not an int[] makes the cast
		/// throw.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: GiftIds = (int[])value; break;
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
