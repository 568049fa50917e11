/*
 * Wraps one int array in a registered record type. No field is flagged numeric, so GetNumber
 * always returns default(Number) and SetNumber does nothing. All access goes through Get and Set
 * at index 0.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class GalleryGradeSummaryCount : IRecordAccessor, IRecordNumberAccessor
	{
		public int[] Counts { get; set; }

		public GalleryGradeSummaryCount()
		{
		}

		public GalleryGradeSummaryCount(int[] counts)
		{
			Counts = counts;
		}

		static GalleryGradeSummaryCount()
		{
			TypeRepository.Register(typeof(GalleryGradeSummaryCount), new ComplexTypeInfo(typeof(GalleryGradeSummaryCount), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int[]), "counts", 0, false),
			}, 1401090092, () => new GalleryGradeSummaryCount(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			if(index == 0)
				return Counts;
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			if(index != 0)
				return;
			// Any index other than 0 is ignored, and a null value leaves Counts null.
			Counts = (int[])value;
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		}
	}
}
