/*
 * Wraps a single PositionIndex as a request record whose field 0 is registered with
 * TypeRepository, along with a factory that uses the parameterless constructor. The accessor
 * methods read or write Position by index, either as an object or, through an int conversion, as a
 * Number.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class GetWarTraceInfoRequest : IRecordAccessor, IRecordNumberAccessor
	{
		#region Properties

		public PositionIndex Position { get; set; }

		#endregion

		#region Constructors

		public GetWarTraceInfoRequest()
		{
		}

		public GetWarTraceInfoRequest(
			PositionIndex position)
		{
			this.Position = position;
		}

		#endregion

		static GetWarTraceInfoRequest()
		{
			TypeRepository.Register(typeof(GetWarTraceInfoRequest), new ComplexTypeInfo(typeof(GetWarTraceInfoRequest), new[]
			{
				new RecordFieldInfo(typeof(PositionIndex), "position", 0, true),
			}, 958645904, () => new GetWarTraceInfoRequest(), null));
		}

		#region IRecordPropertyAccessor

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.Position;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			// Converts through int, and SetNumber below mirrors the same two steps in reverse.
			case 0: return (Number)(int)this.Position;
			}
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			// Any index other than 0 is ignored without error, leaving Position unchanged.
			case 0: this.Position = (PositionIndex)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			case 0: this.Position = (PositionIndex)(int)value; break;
			}
		}

		#endregion
	}
}
