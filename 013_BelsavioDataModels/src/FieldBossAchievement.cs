/*
 * Records a tally for one field boss: the boss master id plus two long counters for victory
 * bonuses and attacks. All three fields are numeric, so Get/Set and GetNumber/SetNumber cover the
 * same indices, 0 to 2. The FieldBossMaster property looks up the boss by MasterId through the
 * repository given to SetRepository, which must run first.
 */
using WelneLio;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
	public class FieldBossAchievement : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		public int MasterId { get; set; }

		public long VictoryBonusCount { get; set; }

		public long AttackCount { get; set; }

		public FieldBossAchievement()
		{
		}
		public FieldBossAchievement(int masterId, long victoryBonusCount, long attackCount)
		{
			MasterId = masterId;
			VictoryBonusCount = victoryBonusCount;
			AttackCount = attackCount;
		}

		static FieldBossAchievement()
		{
			TypeRepository.Register(typeof(FieldBossAchievement), new ComplexTypeInfo(typeof(FieldBossAchievement), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "master_id", 0, true), new RecordFieldInfo(typeof(long), "victory_bonus_count", 1, true), new RecordFieldInfo(typeof(long), "attack_count", 2, true) }, 408698346, () => new FieldBossAchievement()));
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return MasterId;
				case 1:
					return VictoryBonusCount;
				case 2:
					return AttackCount;
			}

			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return MasterId;
				case 1:
					return VictoryBonusCount;
				case 2:
					return AttackCount;
			}

			return default(GeneratedCommon.Serialization.Number);
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					MasterId = (int)value;
					break;
				case 1:
					// The counters are long, so value must be a boxed long; a boxed int here
					// throws InvalidCastException. SetNumber avoids this because it converts from
					// Number.
					VictoryBonusCount = (long)value;
					break;
				case 2:
					AttackCount = (long)value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0:
					MasterId = value;
					break;
				case 1:
					VictoryBonusCount = value;
					break;
				case 2:
					AttackCount = value;
					break;
			}
		}

		private MasterRepository MasterRepository
		{
			get { return _masters; }
		}

		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		/// <summary>
		/// Fetched from the repository on each read, so a changed MasterId takes effect at once;
		/// without a repository this throws NullReferenceException.
		/// </summary>
		public FieldBossMaster FieldBossMaster
		{
			get { return MasterRepository.GetFieldBoss(MasterId); }
		}
	}
}
