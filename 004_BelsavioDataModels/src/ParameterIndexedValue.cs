/*
 * Record that pairs a ParameterCode with a long value. Its scaling helpers return new instances
 * rather than changing this one. Its fields are registered so they can be read and written by
 * position.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class ParameterIndexedValue : IIndexedValue, IRecordAccessor, WelneLio.Inventories.IIdentifiable
	{
		#region IIndexedValue

		/// <summary>
		/// Converted through Int16, which matches the short comparison that ResourceExtensions uses
		/// to find a resource.
		/// </summary>
		long IIndexedValue.Index { get { return (Int16)Index; } }

		long IIndexedValue.LongValue { get { return Value; } }

		#endregion

		public ParameterCode Code { get { return Index; } }

		public ParameterIndexedValue Multiply(long quantity) { return new ParameterIndexedValue(Index, Value * quantity); }
		public ParameterIndexedValue Multiply(double ratio)
		{
			// Truncates after multiplying, so a value of 7 with a ratio of 0.5 gives 3.
			return new ParameterIndexedValue(Index, (long)(Value * ratio));
		}

		public ParameterIndexedValue() { }

		public ParameterIndexedValue(ParameterCode index, long value)
		{
			Index = index;
			Value = value;
		}

		public ParameterIndexedValue(ParameterIndexedValue x) : this(x.Index, x.Value) { }

		#region Reflection

		static ParameterIndexedValue()
		{
			TypeRepository.Register(typeof(ParameterIndexedValue), new ComplexTypeInfo(
				typeof(ParameterIndexedValue),
				new[]
				{
					new RecordFieldInfo(typeof(ParameterCode), "index", 0),
					new RecordFieldInfo(typeof(Int64), "value", 1),
				},
				1363766,
				New, null
			));
		}

		static ParameterIndexedValue New() { return new ParameterIndexedValue(); }

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Index;
				case 1: return Value;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// The values must be a boxed ParameterCode and a boxed Int64, or the unboxing
				// casts throw.
				case 0: Index = (ParameterCode)value; break;
				case 1: Value = (Int64)value; break;
			}
		}

		/// <summary>
		/// Internal, so code outside the assembly reads the code through Code.
		/// </summary>
		internal ParameterCode Index { get; set; }
		public Int64 Value { get; set; }

		#endregion

		#region IIdentifiable

		/// <summary>
		/// The identity is built from the boxed ParameterCode itself, not from a number.
		/// </summary>
		WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id { get { return new WelneLio.Inventories.Identity((object)Index); } }

		#endregion
	}
}
