/*
 * Describes a DramaFocus variant that adds an integer Id to the inherited Offset and registers
 * itself with TypeRepository as a merged child type under discriminator 2. Generic code reads and
 * writes its fields by index through IRecordAccessor, using the same indices 0 and 1 that the
 * registration declares.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class DramaFocusItem : DramaFocus, IRecordAccessor
	{
		public override DramaFocusType Discriminator => DramaFocusType.Item;

		// field index: 1
		public int Id { get; set; }


		public DramaFocusItem() {}

		public DramaFocusItem(Position offset, int id)
		{
			// A null offset leaves Offset at its default; otherwise Offset takes the result of
			// DeepClone instead of the caller's object.
			if (offset != null)
				Offset = offset.DeepClone();

			this.Id = id;
		}

		public DramaFocusItem(DramaFocusItem x) : this(x.Offset, x.Id) {}

		static DramaFocusItem()
		{
			TypeRepository.Register(typeof(DramaFocusItem), new MergedChildTypeInfo(
				typeof(DramaFocusItem),
				new RecordFieldInfo[]
				{
		            new RecordFieldInfo(typeof(Position), "offset",  0),
		            new RecordFieldInfo(typeof(int), "id",  1),
				},
				1135126685, // id of Belsavio.DataModels.DramaFocusItem
				New, // function which returns new instance
				2)  // discriminator enum value
			);
		}

		static DramaFocusItem New() => new DramaFocusItem();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Offset;
				case 1: return Id;
			}
			// Any index other than 0 or 1 yields null instead of throwing.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Offset = (Position)value; break;
				// Id is a non-nullable int, so a null value fails to unbox here.
				case 1: Id = (int)value; break;
			}
		}
	}
}
