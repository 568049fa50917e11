/*
 * Is the SoldierKillsAchievementByDefense kind of QuestCompletion with a single long point value.
 * It registers that value as field 0 under MergedChildTypeInfo along with its own extra integer.
 * New lets record code create an empty instance before filling the field through Set.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public class QuestCompletionSoldierKillsAchievementByDefense : QuestCompletion, IRecordAccessor
	{
		public override QuestCompletionType Discriminator { get { return QuestCompletionType.SoldierKillsAchievementByDefense; } }

		public long SoldierKillsAchievementByDefensePoint { get; set; }

	
		public QuestCompletionSoldierKillsAchievementByDefense() {}


		public QuestCompletionSoldierKillsAchievementByDefense(long soldierKillsAchievementByDefensePoint)
		{
			SoldierKillsAchievementByDefensePoint = soldierKillsAchievementByDefensePoint;
		}


		public QuestCompletionSoldierKillsAchievementByDefense(QuestCompletionSoldierKillsAchievementByDefense x)
			: this(
				x.SoldierKillsAchievementByDefensePoint) {}


		static QuestCompletionSoldierKillsAchievementByDefense()
		{
			TypeRepository.Register(typeof(QuestCompletionSoldierKillsAchievementByDefense), new MergedChildTypeInfo(typeof(QuestCompletionSoldierKillsAchievementByDefense), new[]{new RecordFieldInfo(typeof(long), "soldier_kills_achievement_by_defense_point", 0)}, -2073172558, New, (int)21, null));
		}


		private static QuestCompletionSoldierKillsAchievementByDefense New()
		{
			return new QuestCompletionSoldierKillsAchievementByDefense();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case (int)0:
					return SoldierKillsAchievementByDefensePoint;
			}
			return null;
		}


		 void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case (int)0:
					// Set replaces the value outright. An index other than 0 is ignored, and a
					// value not boxed as long throws InvalidCastException.
					SoldierKillsAchievementByDefensePoint = (long)value;
					break;
			}
		}
	}
}
