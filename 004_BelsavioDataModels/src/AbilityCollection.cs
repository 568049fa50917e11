/*
 * Groups ability values that share one parameter code into a compact struct and rebuilds indexed
 * values from it. The struct holds one general value (option code 0) and a list of optional values
 * that is created only when needed. An int index/value record is registered for reflection so its
 * fields can be read and written by position. A struct builds an IndexedDictionary from two
 * supplied delegates the first time it is read, and keeps it until cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// ParameterCodeが同じAbilityIndexedValueのサブリスト。
	/// </summary>
	internal struct SubList
	{
		readonly ParameterCode _code;
		/// <summary>
		/// Holds the item whose option code is 0. If several such items are passed in, the last one
		/// overwrites the others instead of being added to them.
		/// </summary>
		int _generalValue;
		/// <summary>
		/// Stays null until an item with a non-zero option code arrives, so every reader checks it
		/// for null first.
		/// </summary>
		List<KeyValuePair<AbilityOptionalCode, int>> _values;
		AbilityAggregationMode _aggregationMode;
		bool _hasSituationType;
		AbilitySituationType _situationType;
		public ParameterCode Code { get { return _code; } }

		public SubList(AbilityCode code)
		{
			_code = code.ParameterCode;
			_generalValue = 0;
			_values = null;
			_aggregationMode = code.AggregationMode;
			_hasSituationType = code.HasSituationType;
			_situationType = code.SituationType;
		}

		public SubList(ParameterCode code, IEnumerable<AbilityIndexedValue> items)
		{
			_code = code;
			_generalValue = 0;
			_values = null;

			// First() throws on an empty sequence, so at least one item is required. Aggregation
			// mode and situation type come from the first item only, and the other items are not
			// checked against it.
			var first = items.First().Index;
			_aggregationMode = first.AggregationMode;
			_hasSituationType = first.HasSituationType;
			_situationType = first.SituationType;

			foreach (var item in items)
			{
				var optional = item.Index.Option;
				if (optional.Code == 0)
					_generalValue = item.Value;
				else
				{
					if (_values == null)
						_values = new List<KeyValuePair<AbilityOptionalCode, int>>();
					_values.Add(new KeyValuePair<AbilityOptionalCode, int>(optional, item.Value));
				}
			}
		}

		/// <summary>
		/// Option code 0 returns the general value alone. With sum set, the result starts at the
		/// general value and adds every entry for which opt.Contains(key) is true: general 10 with
		/// matching entries 3 and 5 gives 18. Otherwise it returns the first entry whose key equals
		/// opt, or 0 if none does.
		/// </summary>
		public int Get(AbilityOptionalCode opt, bool sum = false)
		{
			if (opt.Code == 0)
				return _generalValue;
			else if (sum)
			{
				var result = _generalValue;
				if (_values != null)
					foreach (var item in _values)
						if (opt.Contains(item.Key))
							result += item.Value;
				return result;
			}
			else
			{
				if (_values != null)
					foreach (var item in _values)
						if (item.Key == opt)
							return item.Value;
				return 0;
			}
		}

		/// <summary>
		/// Works in reverse of the grouping constructor, lazily through yield. The general value is
		/// emitted only when it is non-zero, then every optional entry follows. Each code is
		/// rebuilt from the given type, this parameter code, the aggregation mode, and the
		/// situation type, which is null when there is none.
		/// </summary>
		public IEnumerable<AbilityIndexedValue> GetItems(AbilityType type)
		{
			AbilitySituationType? situationType = _hasSituationType ? _situationType : default(AbilitySituationType?);
			if (_generalValue != 0)
			{
				var code = new AbilityCode(type, Code, _aggregationMode, situationType);
				yield return new AbilityIndexedValue(code, _generalValue);
			}
			if (_values != null)
			{
				foreach (var item in _values)
				{
					var code = new AbilityCode(type, Code, item.Key, _aggregationMode, situationType);
					yield return new AbilityIndexedValue(code, item.Value);
				}
			}
		}
	}

	/// <summary>
	/// Mutable int index/value pair that IIndexedValue exposes widened to long, and that
	/// IIdentifiable identifies by Index.
	/// </summary>
	public class IndexedValue : IIndexedValue, IRecordAccessor, WelneLio.Inventories.IIdentifiable
	{
		#region IIndexedValue

		long IIndexedValue.Index { get { return Index; } }

		long IIndexedValue.LongValue { get { return Value; } }

		#endregion

		public IndexedValue() { }

		public IndexedValue(int index, int value)
		{
			Index = index;
			Value = value;
		}

		public IndexedValue(IndexedValue x) : this(x.Index, x.Value) { }

		public int Index { get; set; }
		public int Value { get; set; }

		#region Reflection

		/// <summary>
		/// The field positions 0 and 1 registered here must match the switch cases in Get and Set
		/// below.
		/// </summary>
		static IndexedValue()
		{
			TypeRepository.Register(typeof(IndexedValue), new ComplexTypeInfo(
				typeof(IndexedValue),
				new[]
				{
					new RecordFieldInfo(typeof(int), "index", 0),
					new RecordFieldInfo(typeof(int), "value", 1),
				},
				426743005,
				New, null
			));
		}

		static IndexedValue New() { return new IndexedValue(); }

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Index;
				case 1: return Value;
				// Unknown positions read as null, and Set ignores them.
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// The cast unboxes, so the value must be a boxed Int32, and any other numeric type
				// throws InvalidCastException.
				case 0: Index = (Int32)value; break;
				case 1: Value = (Int32)value; break;
			}
		}

		#endregion

		#region IIdentifiable

		WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id { get { return Index; } }

		#endregion
	}

	/// <summary>
	/// Calls both delegates when Abilities is first read and caches the resulting IndexedDictionary
	/// until Clear.
	/// </summary>
	internal struct LazyIndexedDictionary
	{
		private IndexedDictionary _abilities;
		private readonly Func<IEnumerable<AbilityIndexedValue>> _getValues;
		private readonly Func<AbilitySituationType, AbilitySituationType> _getActualSituationType;
		public IndexedDictionary Abilities
		{
			get
			{
				// The cache lives in this struct instance, so the holder must keep it in a mutable
				// field or each copy will build it again.
				if (_abilities.IsNull)
					_abilities = new IndexedDictionary(_getValues(), _getActualSituationType);
				return _abilities;
			}
		}
		/// <summary>
		/// Resetting to default makes the next read call the delegates again.
		/// </summary>
		public void Clear() { _abilities = default(IndexedDictionary); }

		internal LazyIndexedDictionary(Func<IEnumerable<AbilityIndexedValue>> getValues, Func<AbilitySituationType, AbilitySituationType> getActualSituationType)
		{
			_abilities = default(IndexedDictionary);
			_getValues = getValues;
			_getActualSituationType = getActualSituationType;
		}
	}
}
