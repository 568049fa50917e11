/*
 * Pairs a world id with a PositionIndex, registered as world_id and position so generic code can
 * create it through New and access both fields by index.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
	public class GlobalPosition : IRecordAccessor
	{
		static GlobalPosition()
		{
			TypeRepository.Register(typeof(GlobalPosition), new ComplexTypeInfo(typeof(GlobalPosition), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "world_id", 0), new RecordFieldInfo(typeof(Belsavio.DataModels.PositionIndex), "position", 1)}, -1045062356, New, null));
		}
		static object New()
		{
			return new GlobalPosition();
		}
		
		
		public int WorldId { get; set; }

		public Belsavio.DataModels.PositionIndex Position { get; set; }
		
 
		public GlobalPosition(){}
		public GlobalPosition(int worldId, Belsavio.DataModels.PositionIndex position)
		{
			WorldId = worldId;
			this.Position = position;
		}
		/// <summary>
		/// Position is passed on as it is, with no DeepClone, unlike the array fields of other
		/// records here.
		/// </summary>
		public GlobalPosition(GlobalPosition x) : this(x.WorldId, x.Position) { }


		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.WorldId;
				case 1: return this.Position;
				default: return null;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				// Null or a value that is not an int makes this unboxing throw.
				case 0: WorldId = (int)value;
				break;
				case 1: this.Position = (Belsavio.DataModels.PositionIndex)value;
				break;
			}
		}
	}
}
