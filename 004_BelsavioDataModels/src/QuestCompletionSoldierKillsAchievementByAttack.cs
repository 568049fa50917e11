/*
 * Is the SoldierKillsAchievementByAttack kind of QuestCompletion and holds one long point value,
 * registered as field 0 through MergedChildTypeInfo. Get returns the value boxed for index 0 and
 * Set unboxes into it. Any other index yields null on read and no change on write.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public class QuestCompletionSoldierKillsAchievementByAttack : QuestCompletion, IRecordAccessor
	{
		public override QuestCompletionType Discriminator { get { return QuestCompletionType.SoldierKillsAchievementByAttack; } }

		public long SoldierKillsAchievementByAttackPoint { get; set; }

	
		public QuestCompletionSoldierKillsAchievementByAttack() {}


		public QuestCompletionSoldierKillsAchievementByAttack(long soldierKillsAchievementByAttackPoint)
		{
			SoldierKillsAchievementByAttackPoint = soldierKillsAchievementByAttackPoint;
		}


		public QuestCompletionSoldierKillsAchievementByAttack(QuestCompletionSoldierKillsAchievementByAttack x)
			: this(
				x.SoldierKillsAchievementByAttackPoint) {}


		static QuestCompletionSoldierKillsAchievementByAttack()
		{
			// The long type declared here must match the long cast in Set. A boxed int passed for
			// index 0 throws InvalidCastException, and null throws NullReferenceException.
			TypeRepository.Register(typeof(QuestCompletionSoldierKillsAchievementByAttack), new MergedChildTypeInfo(typeof(QuestCompletionSoldierKillsAchievementByAttack), new[]{new RecordFieldInfo(typeof(long), "soldier_kills_achievement_by_attack_point", 0)}, 1238350398, New, (int)19, null));
		}


		private static QuestCompletionSoldierKillsAchievementByAttack New()
		{
			return new QuestCompletionSoldierKillsAchievementByAttack();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case (int)0:
					return SoldierKillsAchievementByAttackPoint;
			}
			return null;
		}


		 void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case (int)0:
					SoldierKillsAchievementByAttackPoint = (long)value;
					break;
			}
		}
	}
}
