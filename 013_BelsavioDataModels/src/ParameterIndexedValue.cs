/*
 * Pairs a ParameterCode with a long value. It exposes that pair as an indexed value, as an
 * identifiable object keyed by the code, and as a two-field record (index, value) registered with
 * TypeRepository. The Multiply helpers scale one value or a whole sequence, and Merge sums the
 * values that share a code. Positions 0 and 1 in the registration match the cases in the accessor
 * switches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	/// <summary>
	/// IIndexedValue と IIdentifiable を一緒に扱う場合は、何でこれを使わねばならんのだ。
	/// </summary>
	public class ParameterIndexedValue : IIndexedValue, IRecordAccessor, IRecordNumberAccessor, IIdentifiable {
		/// <summary>
		/// IIndexedValue sees the code's raw Value rather than the ParameterCode itself.
		/// </summary>
		long IIndexedValue.Index { get { return this.Index.Value; } }
		long IIndexedValue.LongValue { get { return this.Value; } }

		public ParameterCode Code { get { return this.Index; } }

		public ParameterIndexedValue Multiply(long quantity) { return new ParameterIndexedValue(Index, Value * quantity); }
		/// <summary>
		/// The cast truncates toward zero: 10 × 0.25 gives 2, and -10 × 0.25 gives -2.
		/// </summary>
		public ParameterIndexedValue Multiply(double ratio) { return new ParameterIndexedValue(Index, (long)(Value * ratio)); }

		internal ParameterCode Index { get; set; }

		/// <summary>
		/// 内部的な数値ですよ、と。
		/// </summary>
		public long Value { get; set; }

		public ParameterIndexedValue() {
		}
		public ParameterIndexedValue(ParameterCode index, long value) {
			this.Index = index;
			this.Value = value;
		}
		static ParameterIndexedValue() { TypeRepository.Register(typeof(ParameterIndexedValue), new ComplexTypeInfo(typeof(ParameterIndexedValue), new RecordFieldInfo[] { new RecordFieldInfo(typeof(ParameterCode), "index", 0, true), new RecordFieldInfo(typeof(Int64), "value", 1, true) }, 1071744305, () => new ParameterIndexedValue(), null)); }

		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.Index;
				case 1: return this.Value;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index) {
			switch (index) {
				// In numeric form the index travels as a short, and SetNumber converts it back
				// through short in the same way.
				case 0: return (short)this.Index;
				case 1: return this.Value;
				default: return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.Index = (ParameterCode)value; break;
				case 1: this.Value = (Int64)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value) {
			switch (index) {
				case 0: this.Index = (ParameterCode)(short)value; break;
				case 1: this.Value = value; break;
			}
		}

		/// <summary>
		/// The identity comes from the code alone, so two instances with the same code share an Id
		/// whatever their Value.
		/// </summary>
		Identity IIdentifiable.Id { get { return this.Index.Value.ToIdentity(); } }
	}

	public static class ParameterIndexedValueExtensions {
		public static IEnumerable<ParameterIndexedValue> Multiply(this IEnumerable<ParameterIndexedValue> unitCosts, long quantity) {
			// ToArray makes the result eager and made of new instances, so the input is left
			// unchanged.
			return unitCosts.Select(x => x.Multiply(quantity)).ToArray();
		}

		public static IEnumerable<ParameterIndexedValue> Multiply(this IEnumerable<ParameterIndexedValue> unitCosts, double ratio) {
			return unitCosts.Select(x => x.Multiply(ratio)).ToArray();
		}

		public static IEnumerable<ParameterIndexedValue> Merge(this IEnumerable<ParameterIndexedValue> indexedValue) {
			// Unlike Multiply, Merge is lazy, and it keeps the codes in the order they first
			// appear: (A,3),(B,1),(A,4) gives (A,7),(B,1). Enumerable.Sum over long throws
			// OverflowException on overflow.
			return indexedValue.GroupBy(x => x.Index.Value).Select(x => new ParameterIndexedValue(new ParameterCode(x.Key), x.Select(y => y.Value).Sum()));
		}
	}

}
