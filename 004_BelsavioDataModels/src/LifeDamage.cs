/*
 * Pairs a FieldBossAttackEffect with an integer value, registering effect_type as field 0 and
 * value as field 1. Get and Set switch on these same indexes, so the registration and both
 * switches must change together.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class LifeDamage : IRecordAccessor
	{
		public FieldBossAttackEffect EffectType { get; set; }

		public int Value { get; set; }

	
		public LifeDamage() {}


		public LifeDamage(FieldBossAttackEffect effectType, int value)
		{
			EffectType = effectType;
			Value = value;
		}


		public LifeDamage(LifeDamage x)
			: this(
				x.EffectType,
				x.Value) {}


		static LifeDamage()
		{
			TypeRepository.Register(typeof(LifeDamage), new ComplexTypeInfo(typeof(LifeDamage), new[]{new RecordFieldInfo(typeof(FieldBossAttackEffect), "effect_type", 0), new RecordFieldInfo(typeof(int), "value", 1)}, 1427480254, New, null));
		}


		private static LifeDamage New()
		{
			return new LifeDamage();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case (int)0:
					return EffectType;
				case (int)1:
					return Value;
			}
			return null;
		}


		 void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case (int)0:
					// The cast expects a boxed FieldBossAttackEffect; an index other than 0 or 1
					// leaves the object unchanged.
					EffectType = (FieldBossAttackEffect)value;
					break;
				case (int)1:
					Value = (int)value;
					break;
			}
		}
	}
}
