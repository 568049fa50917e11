/*
 * Holds one boost consumable value: a variation id, a duration in seconds and an optional
 * percentage, with Effect giving that percentage as a float. The static constructor registers the
 * three fields with the type repository by name and index. The four accessor methods read and
 * write the same fields through that index, so a field's number must match between the
 * registration and every switch. Discriminator always reports the Boost kind.
 */
namespace Belsavio.DataModels {
	// C#0000 Class
	public class ConsumableValueMasterBoost : ConsumableValueMaster, IAllianceConsumableValueMaster, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor {
		public float? @Effect {
			get {
				// Percentage is read once into a local. If it is unset, Effect is null; otherwise
				// it is widened to float, so a Percentage of 25 gives 25f.
				var percentage = this.Percentage;
				return !percentage.HasValue
					? default(float?)
					: (float)percentage;
			}
		}
		public override Belsavio.DataModels.ConsumableValueMasterType Discriminator {
			get {
				return Belsavio.DataModels.ConsumableValueMasterType.Boost;
			}
		}
		public int EffectSeconds {
			get;
			set;
		}
		public int? Percentage {
			get;
			set;
		}
		/// <summary>
		/// The registered factory builds instances through this parameterless constructor, so the
		/// constructor has to stay.
		/// </summary>
		public ConsumableValueMasterBoost() {
		}
		public ConsumableValueMasterBoost(
			int variationId,
			int effectSeconds,
			int? percentage
		) {
			this.VariationId = variationId;
			this.EffectSeconds = effectSeconds;
			this.Percentage = percentage;
		}
		static ConsumableValueMasterBoost() {
			// Runs once, before the type is first used. Indices 0 to 2 given here are the same
			// case numbers the accessor switches below use.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.ConsumableValueMasterBoost), new GeneratedCommon.Reflection.MergedChildTypeInfo(
				typeof(Belsavio.DataModels.ConsumableValueMasterBoost),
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
						typeof(int?),
						"percentage",
						(int)2,
						true
					)
				},
				(int)966501197,
				() => new Belsavio.DataModels.ConsumableValueMasterBoost(),
				0,
				null
			));
		}
		// C#0003 RecordAccessor
		object GeneratedCommon.Reflection.IRecordAccessor.Get(
			int index
		) {
			// An index outside 0 to 2 returns null instead of throwing. Percentage comes back
			// either as a boxed int or as null.
			switch (index) {
				case 0:
					return VariationId;
				case 1:
					return EffectSeconds;
				case 2:
					return Percentage;
				default:
					return null;
			}
		}
		// C#0003 RecordNumberAccessor
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(
			int index
		) {
			// Each field is returned through its conversion to Number; an unknown index gives the
			// default Number.
			switch (index) {
				case 0:
					return VariationId;
				case 1:
					return EffectSeconds;
				case 2:
					return Percentage;
				default:
					return default(GeneratedCommon.Serialization.Number);
			}
		}
		// C#0003 RecordAccessor
		void GeneratedCommon.Reflection.IRecordAccessor.Set(
			int index,
			object value
		) {
			// The int casts unbox, so index 0 or 1 with null or a non-int value throws. Index 2
			// accepts null. Any other index is silently ignored.
			switch (index) {
				case 0:
					VariationId = (int)value;
					break;
				case 1:
					EffectSeconds = (int)value;
					break;
				case 2:
					Percentage = (int?)value;
					break;
			}
		}
		// C#0003 RecordNumberAccessor
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(
			int index,
			GeneratedCommon.Serialization.Number value
		) {
			switch (index) {
				case 0:
					VariationId = (int)value;
					break;
				case 1:
					EffectSeconds = (int)value;
					break;
				case 2:
					Percentage = (int?)value;
					break;
			}
		}
	}
}
