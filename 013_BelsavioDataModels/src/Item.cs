/*
 * Builds a compact lookup of ability values grouped by parameter code. SubDictionary first
 * aggregates its input by the situation-free code, taking the maximum or the sum as that code's
 * aggregation mode says. It stamps every result with one situation type, then groups the results
 * by ParameterCode into SubList entries sorted for binary search. Each SubList keeps the value
 * with option code 0 as its general value and holds the others in a list. Get finds the SubList
 * and then asks it for an option, and GetItems rebuilds AbilityIndexedValue entries of a given
 * ability type from what is stored.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	struct SubDictionary
	{
		SubList[] _items;

		public SubDictionary(IEnumerable<AbilityIndexedValue> items, AbilitySituationType situationType)
		{
			this._items = Sort(items, situationType);
		}
		private static SubList[] Sort(IEnumerable<AbilityIndexedValue> items, AbilitySituationType situationType)
		{
			// Get binary-searches this array with SubListComparer, so it must be sorted with that
			// same comparer.
			var sortedItems = Aggregate(items, situationType).GroupBy(x => x.Index.ParameterCode).Select(g => new SubList(g.Key, g)).ToArray();
			Array.Sort(sortedItems, SubListComparer.Instance);
			return sortedItems;
		}

		private static IEnumerable<AbilityIndexedValue> Aggregate(IEnumerable<AbilityIndexedValue> items, AbilitySituationType situationType)
		{
			// The key drops the situation type, so values that differ only in situation collapse.
			// For values 3 and 5, Max mode gives 5 and any other mode gives 8.
			return items.GroupBy(x =>
				x.Index.GetUnsituationTypedCode(),
				x => x.Value).Select(
				g => new AbilityIndexedValue(g.Key.With(situationType),
					g.Key.AggregationMode == AbilityAggregationMode.Max ?
						(int)g.Max() : (int)g.Sum()));
		}


		/// <summary>
		/// A default SubDictionary has a null array, and Get returns 0 for it. It also returns 0
		/// when the ParameterCode is absent.
		/// </summary>
		public int Get(AbilityCode code, bool sum = false)
		{
			if (_items == null) return default(int);

			// The probe only needs a ParameterCode, because that is all the comparer reads.
			var probe = new SubList(code);

			var i = Array.BinarySearch<SubList>(_items, probe, SubListComparer.Instance);
			if (i < 0) return default(int);

			return _items[i].Get(code.Option, sum);
		}

		public bool IsNull { get { return this._items == null; } }

		struct AbilityIndexedValueComparer : IComparer<AbilityIndexedValue>
		{
			public int Compare(AbilityIndexedValue x, AbilityIndexedValue y)
			{
				return x.Index.Value.CompareTo(y.Index.Value);
			}
			public static readonly IComparer<AbilityIndexedValue> Instance = new AbilityIndexedValueComparer();
		}
		struct SubListComparer : IComparer<SubList>
		{
			public int Compare(SubList x, SubList y)
			{
				return (x.Code.Value).CompareTo(y.Code.Value);
			}
			public static readonly IComparer<SubList> Instance = new SubListComparer();
		}

		/// <summary>
		/// Flattens the entries in sorted ParameterCode order, tagging each with the given ability
		/// type.
		/// </summary>
		public IEnumerable<AbilityIndexedValue> GetItems(AbilityType type)
		{
			return this._items.SelectMany(x => x.GetItems(type));
		}
	}
	struct SubList
	{
		/// <summary>
		/// Value stored under option code 0.
		/// </summary>
		int _generalValue;
		/// <summary>
		/// Stays null until an entry with a nonzero option code appears.
		/// </summary>
		List<KeyValuePair<AbilityOptionalCode, int>> _values;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		readonly ParameterCode _code;
		/// <summary>
		/// The mode and situation are taken from the group's first item only.
		/// </summary>
		AbilityAggregationMode _aggregationMode;
		bool _hasSituationType;
		AbilitySituationType _situationType;

		public ParameterCode Code { get { return this._code; } }


		public SubList(AbilityCode code)
		{
			this._code = code.ParameterCode;
			this._generalValue = default(int);
			this._values = null;
			this._aggregationMode = code.AggregationMode;
			this._hasSituationType = code.HasSituationType;
			this._situationType = code.SituationType;
		}
		public SubList(ParameterCode code, IEnumerable<AbilityIndexedValue> items)
		{
			this._code = code;
			this._generalValue = default(int);
			this._values = null;

			// First() throws on an empty sequence, but GroupBy never yields an empty group.
			var head = items.First().Index;
			this._aggregationMode = head.AggregationMode;
			this._hasSituationType = head.HasSituationType;
			this._situationType = head.SituationType;

			foreach (var x in items)
			{
				var optionalCode = x.Index.Option;
				// If several items carry option code 0, the later one overwrites the earlier.
				if (optionalCode.Code == 0)
				{
					this._generalValue = x.Value;
				}
				else
				{
					if(this._values == null) this._values = new List<KeyValuePair<AbilityOptionalCode, int>>();
					this._values.Add(new KeyValuePair<AbilityOptionalCode, int>(optionalCode, x.Value));
				}
			}
		}

		/// <summary>
		/// Without sum, Get returns only an exact option match, or 0 if there is none. With sum, it
		/// adds the general value to every stored option that opt contains: a general value of 2
		/// plus contained options 3 and 4 gives 9.
		/// </summary>
		public int Get(AbilityOptionalCode opt, bool sum = false)
		{
			if(opt.Code == 0) return this._generalValue;

			if (!sum)
			{
				if(this._values != null)
				{
					foreach (var x in this._values)
					{
						if (x.Key == opt) return x.Value;
					}
				}
				return default(int);
			}
			else
			{
				var ret = this._generalValue;
				if (this._values != null)
				{
					foreach (var x in this._values)
					{
						if (opt.Contains(x.Key)) ret += x.Value;
					}
				}
				return ret;
			}
		}

		public IEnumerable<AbilityIndexedValue> GetItems(AbilityType type)
		{
			// A situation type is passed on only when the group's first item had one.
			var situationType = _hasSituationType ? new AbilitySituationType?(_situationType) : null;

			// A zero general value is not emitted, although option entries are emitted even when
			// they are zero.
			if (this._generalValue != 0)
			{
				yield return new AbilityIndexedValue(
					new AbilityCode(type, this.Code, this._aggregationMode, situationType),
					this._generalValue);
			}

			if (this._values != null)
			{
				foreach (var x in this._values)
				{
					yield return new AbilityIndexedValue(
						new AbilityCode(type, this.Code, x.Key, this._aggregationMode, situationType),
						x.Value);
				}
			}
		}
	}
}
