/*
 * Locates a position within a world by combining a world id with a PositionIndex, registered with
 * TypeRepository as fields 0 and 1. Both fields are flagged true and have numeric access. Position
 * is converted through int both when read as a Number and when written from one.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class GlobalPosition : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		#region Properties

		public int WorldId { get; set; }

		public PositionIndex Position { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Used by the registered factory. It leaves WorldId at 0 and Position at its default until
		/// the setters run.
		/// </summary>
		public GlobalPosition()
		{
		}

		public GlobalPosition(
			int worldId,
			PositionIndex position)
		{
			this.WorldId = worldId;
			this.Position = position;
		}

		#endregion

		static GlobalPosition()
		{
			TypeRepository.Register(typeof(GlobalPosition), new ComplexTypeInfo(typeof(GlobalPosition), new[]
			{
				new RecordFieldInfo(typeof(int), "world_id", 0, true),
				new RecordFieldInfo(typeof(PositionIndex), "position", 1, true),
			}, -360094343, () => new GlobalPosition(), null));
		}

		#region IRecordPropertyAccessor

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.WorldId;
			case 1: return this.Position;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 0: return (Number)this.WorldId;
			// Position is cast to int first and then to Number; SetNumber reverses these steps.
			case 1: return (Number)(int)this.Position;
			}
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: this.WorldId = (int)value; break;
			case 1: this.Position = (PositionIndex)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			case 0: this.WorldId = (int)value; break;
			case 1: this.Position = (PositionIndex)(int)value; break;
			}
		}

		#endregion
	}
}
