/*
 * Holds an Offset position and a HookEvent flag as a standalone record, registered with
 * TypeRepository as a complex type with no discriminator. Serialization code creates it through
 * New and fills fields 0 and 1 through the IRecordAccessor indexer methods.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class DramaMask : IRecordAccessor
	{
		// field index: 0
		public Position Offset { get; set; }

		// field index: 1
		public bool HookEvent { get; set; }


		public DramaMask() {}

		public DramaMask(Position offset, bool hookEvent)
		{
			// Offset stays unset when offset is null; otherwise it receives offset.DeepClone().
			if (offset != null)
				Offset = offset.DeepClone();

			this.HookEvent = hookEvent;
		}

		public DramaMask(DramaMask x) : this(x.Offset, x.HookEvent) {}

		static DramaMask()
		{
			TypeRepository.Register(typeof(DramaMask), new ComplexTypeInfo(
				typeof(DramaMask),
				new RecordFieldInfo[]
				{
		            new RecordFieldInfo(typeof(Position), "offset",  0),
		            new RecordFieldInfo(typeof(bool), "hook_event",  1),
				},
				751355158, // id of Belsavio.DataModels.DramaMask
				New) // function which returns new instance
			);
		}

		static DramaMask New() => new DramaMask();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Offset;
				case 1: return HookEvent;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Offset = (Position)value; break;
				// A null value throws on unboxing, because HookEvent is a non-nullable bool.
				case 1: HookEvent = (bool)value; break;
			}
		}
	}
}
