/*
 * Describes a trigger condition keyed on a BadgeType, along with the inherited Exists flag. It
 * registers under discriminator 7 as a merged child of DramaTriggerCondition, and its
 * IRecordAccessor members expose Exists at index 0 and BadgeType at index 1. Unlike the base, its
 * Get and Set cover both indices.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class DramaTriggerConditionBadge : DramaTriggerCondition, IRecordAccessor
	{
		public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.Badge;

		// field index: 1
		public BadgeType BadgeType { get;  set; }


		public DramaTriggerConditionBadge() {}

		/// <summary>
		/// The base's parameterless constructor runs first, and then both fields are assigned here.
		/// </summary>
		public DramaTriggerConditionBadge(bool exists, BadgeType badgeType)
		{
			Exists = exists;
			this.BadgeType = badgeType;
		}

		public DramaTriggerConditionBadge(DramaTriggerConditionBadge x) : this(x.Exists, x.BadgeType) {}

		static DramaTriggerConditionBadge()
		{
			TypeRepository.Register(typeof(DramaTriggerConditionBadge), new MergedChildTypeInfo(
				typeof(DramaTriggerConditionBadge),
				new RecordFieldInfo[]
				{
		            new RecordFieldInfo(typeof(bool), "exists",  0),
		            new RecordFieldInfo(typeof(BadgeType), "badge_type",  1),
				},
				-609296923, // id of Belsavio.DataModels.DramaTriggerConditionBadge
				New, // function which returns new instance
				7)  // discriminator enum value
			);
		}

		static DramaTriggerConditionBadge New() => new DramaTriggerConditionBadge();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Exists;
				case 1: return BadgeType;
			}
			// Indices other than 0 and 1 return null.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Exists = (bool)value; break;
				// A non-nullable enum, so a null value fails to unbox here, and a boxed value of a
				// different type fails the cast.
				case 1: BadgeType = (BadgeType)value; break;
			}
		}
	}
}
