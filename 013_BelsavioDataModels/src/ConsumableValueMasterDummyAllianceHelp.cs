/*
 * Holds a dummy alliance help consumable value: a variation id, a duration in seconds and a count,
 * with Effect giving the count as a float. The static constructor registers the three fields by
 * name and index. The four accessor methods get and set those same fields by matching case
 * numbers, so renumbering one place means renumbering all of them. Discriminator always reports
 * the DummyAllianceHelp kind.
 */
namespace Belsavio.DataModels {
	// C#0000 Class
	public class ConsumableValueMasterDummyAllianceHelp : ConsumableValueMaster, IAllianceConsumableValueMaster, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor {
		public float? @Effect {
			get {
				// Count is a plain int, so unlike the boost kind Effect is never null: a Count of
				// 3 gives 3f.
				return (float)Count;
			}
		}
		public override Belsavio.DataModels.ConsumableValueMasterType Discriminator {
			get {
				return Belsavio.DataModels.ConsumableValueMasterType.DummyAllianceHelp;
			}
		}
		public int EffectSeconds {
			get;
			set;
		}
		public int Count {
			get;
			set;
		}
		/// <summary>
		/// The factory passed to the registration calls this constructor, so it must stay
		/// parameterless.
		/// </summary>
		public ConsumableValueMasterDummyAllianceHelp() {
		}
		public ConsumableValueMasterDummyAllianceHelp(
			int variationId,
			int effectSeconds,
			int count
		) {
			this.VariationId = variationId;
			this.EffectSeconds = effectSeconds;
			this.Count = count;
		}
		static ConsumableValueMasterDummyAllianceHelp() {
			// Indices 0 to 2 here must match the case labels used by Get, GetNumber, Set and
			// SetNumber below.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.ConsumableValueMasterDummyAllianceHelp), new GeneratedCommon.Reflection.MergedChildTypeInfo(
				typeof(Belsavio.DataModels.ConsumableValueMasterDummyAllianceHelp),
				new GeneratedCommon.Reflection.RecordFieldInfo[]{
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"variation_id",
						(int)0,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"effect_seconds",
						(int)1,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"count",
						(int)2,
						true
					)
				},
				(int)-837266971,
				() => new Belsavio.DataModels.ConsumableValueMasterDummyAllianceHelp(),
				12,
				null
			));
		}
		// C#0003 RecordAccessor
		object GeneratedCommon.Reflection.IRecordAccessor.Get(
			int index
		) {
			// An unknown index yields null rather than an error.
			switch (index) {
				case 0:
					return VariationId;
				case 1:
					return EffectSeconds;
				case 2:
					return Count;
				default:
					return null;
			}
		}
		// C#0003 RecordNumberAccessor
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(
			int index
		) {
			// Every field here is an int and converts to Number; indices outside 0 to 2 return the
			// default Number.
			switch (index) {
				case 0:
					return VariationId;
				case 1:
					return EffectSeconds;
				case 2:
					return Count;
				default:
					return default(GeneratedCommon.Serialization.Number);
			}
		}
		// C#0003 RecordAccessor
		void GeneratedCommon.Reflection.IRecordAccessor.Set(
			int index,
			object value
		) {
			// Each (int) cast unboxes, so a null or a boxed value of another type throws. An index
			// with no case leaves the object unchanged.
			switch (index) {
				case 0:
					VariationId = (int)value;
					break;
				case 1:
					EffectSeconds = (int)value;
					break;
				case 2:
					Count = (int)value;
					break;
			}
		}
		// C#0003 RecordNumberAccessor
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(
			int index,
			GeneratedCommon.Serialization.Number value
		) {
			// Same layout as Set, but each value is cast from Number to int.
			switch (index) {
				case 0:
					VariationId = (int)value;
					break;
				case 1:
					EffectSeconds = (int)value;
					break;
				case 2:
					Count = (int)value;
					break;
			}
		}
	}
}
