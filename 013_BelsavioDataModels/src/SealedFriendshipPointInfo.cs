/*
 * Holds three integers, level, previous and current, as a record registered with TypeRepository,
 * which creates it through the parameterless constructor and reads or writes fields by index. All
 * three fields are flagged true at registration and are served by both the object and the Number
 * accessors.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class SealedFriendshipPointInfo : IRecordAccessor, IRecordNumberAccessor
	{
		static SealedFriendshipPointInfo()
		{
			TypeRepository.Register(typeof(SealedFriendshipPointInfo), new ComplexTypeInfo(typeof(SealedFriendshipPointInfo), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "level", 0, true),
				new RecordFieldInfo(typeof(int), "previous", 1, true),
				new RecordFieldInfo(typeof(int), "current", 2, true)
			}, -1460798492, () => new SealedFriendshipPointInfo(), null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Level;
				case 1: return Previous;
				case 2: return Current;
				default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return Level;
				case 1: return Previous;
				case 2: return Current;
				// Indices outside 0 to 2 read as zero here and as null in Get; both setters ignore
				// them.
				default: return Number.Zero;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// Unboxing needs a boxed int exactly: a boxed long or null throws instead of
					// converting.
					Level = (int)value;
					break;
				case 1:
					Previous = (int)value;
					break;
				case 2:
					Current = (int)value;
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					Level = (int)value;
					break;
				case 1:
					Previous = (int)value;
					break;
				case 2:
					Current = (int)value;
					break;
			}
		}
		public SealedFriendshipPointInfo() { }
		public SealedFriendshipPointInfo(int level, int previous, int current)
		{
			Level = level;
			Previous = previous;
			Current = current;
		}
		public int Level { get; set; }

		public int Previous { get; set; }

		public int Current { get; set; }
	}
}
