/*
 * Pairs an ability code and value with its display master, fetched from a MasterRepository during
 * construction, so callers can read a name, category and formatted value. Create builds these
 * lazily from a sequence and drops hidden entries. ReorderForDisplay moves Power entries to the
 * front.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public class AbilityDisplay : IEquatable<AbilityDisplay>
	{
		private readonly AbilityIndexedValue _ability;
		public AbilityCode Index => _ability.Index;
		public int Value => _ability.Value;
		public AbilityDisplayMaster Master { get; }

		public AbilityDisplay(AbilityCode code, int value, MasterRepository masters) : this(new AbilityIndexedValue(code, value), masters)
		{
		}

		internal AbilityDisplay(AbilityIndexedValue ability, MasterRepository masters) :
			this(ability, masters.GetAbilityDisplay(ability.Index))
		{
		}

		private AbilityDisplay(AbilityIndexedValue ability, AbilityDisplayMaster master)
		{
			// Every constructor path ends here, so no instance can exist without a master. It is
			// the repository's lookup result that is checked, not the caller's arguments.
			if (master == null) 
				throw new ArgumentException(
					$"master can not be null. ability index: {ability.Index.Value}\n" +
					$"parameter code : {ability.Index.ParameterCode.Value}\n" +
					$"parameter index : {ability.Index.ParameterCode} ");
			_ability = ability;
			Master = master;
		}

		/// <summary>
		/// This is deferred. Each enumeration repeats the master lookups, and a missing master
		/// throws during enumeration rather than when Create is called.
		/// </summary>
		public static IEnumerable<AbilityDisplay> Create(
			IEnumerable<AbilityIndexedValue> abilities,
			MasterRepository masters) =>
			abilities.Select(x => new AbilityDisplay(x, masters)).Where(x => x.Master.IsHidden != true);

		/// <summary>
		/// Only the wrapped code-value pair is compared; Master plays no part.
		/// </summary>
		public bool Equals(AbilityDisplay other) => _ability.Equals(other._ability);
		public string Name => Master?.Name ?? string.Empty;
		private string ValueFormat => Master?.ValueFormat ?? string.Empty;
		public AbilityDisplayCategory Category => Master?.Category ?? AbilityDisplayCategory.Battle;
		public string FormattedValue => Master?.Format(Value) ?? Value.ToString();
	}

	public class AbilityDisplayGroup
	{
		public AbilityDisplayCategory Category { get; }
		public IEnumerable<AbilityCode> Codes { get; }

		public AbilityDisplayGroup(AbilityDisplayCategory category, IEnumerable<AbilityCode> items)
		{
			Category = category;
			Codes = items;
		}
	}

	public static class AbilityDisplayExtensions
	{
		public static IEnumerable<AbilityDisplay> ReorderForDisplay(this IEnumerable<AbilityDisplay> abilities)
		{
			// Grouping on a bool and sorting descending puts the true group first while keeping
			// the original order inside each group, so A, Power, B becomes Power, A, B.
			return abilities.GroupBy(x => x.Index == AbilityCode.Power)
			                .OrderByDescending(x => x.Key)
			                .SelectMany(x => x.EmptyIfNull());
		}
	}
}
