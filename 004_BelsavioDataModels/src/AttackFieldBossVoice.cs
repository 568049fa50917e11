/*
 * Holds a field-boss attack effect together with an array of voice entries, and exposes both by
 * index for the GeneratedCommon reflection layer. The static constructor registers the field names
 * and indices with TypeRepository along with the New factory. Get and Set use the same indices, so
 * index 0 is the effect and 1 the voices. Construction passes each voice through DeepClone into a
 * new array.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class AttackFieldBossVoice :  GeneratedCommon.Reflection.IRecordAccessor
	{
		public FieldBossAttackEffect EffectType { get; set; }
		public FriendshipVoiceLevelRangeMaster[] Voices { get; set; }
		public AttackFieldBossVoice()
		{
		}
		public AttackFieldBossVoice(Belsavio.DataModels.FieldBossAttackEffect effectType, IEnumerable<Belsavio.DataModels.FriendshipVoiceLevelRangeMaster> voices)
		{
			this.EffectType = effectType;
			// A null sequence leaves Voices null rather than empty, while an empty sequence gives
			// a zero-length array.
			if (voices != null)this.Voices = (from a in voices select (Belsavio.DataModels.FriendshipVoiceLevelRangeMaster)a.DeepClone()).ToArray();
		}
		/// <summary>
		/// Copying goes through the field constructor, so the copy's Voices is a new array built by
		/// ToArray from DeepClone of each element, not the source array itself.
		/// </summary>
		public AttackFieldBossVoice(AttackFieldBossVoice x)
			: this(x.EffectType, x.Voices)
		{
		}
		static AttackFieldBossVoice()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(AttackFieldBossVoice),
					new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(AttackFieldBossVoice), new[]
					{
						new RecordFieldInfo (typeof(Belsavio.DataModels.FieldBossAttackEffect), "effect_type", 0),
						new RecordFieldInfo (typeof(Belsavio.DataModels.FriendshipVoiceLevelRangeMaster[]), "voices", 1)
						}, 1946397738, 
					New, 
					null
					)
				);
		}
		private static AttackFieldBossVoice New()
		{
			return new AttackFieldBossVoice();
		}
		#region IRecordAccessor メンバ

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.EffectType;
				case 1: return this.Voices;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					EffectType = (Belsavio.DataModels.FieldBossAttackEffect)value;
					break;
				case 1:
					Voices = (Belsavio.DataModels.FriendshipVoiceLevelRangeMaster[])value;
					break;
			}
		}

		#endregion
	}
}
