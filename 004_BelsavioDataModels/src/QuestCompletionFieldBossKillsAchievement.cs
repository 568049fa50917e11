/*
 * Is the FieldBossKillsAchievement kind of QuestCompletion and holds one long point value. It
 * registers through MergedChildTypeInfo with a single field at index 0 and its own extra integer.
 * Get and Set switch on that same index.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public class QuestCompletionFieldBossKillsAchievement : QuestCompletion, IRecordAccessor
	{
		public override QuestCompletionType Discriminator { get { return QuestCompletionType.FieldBossKillsAchievement; } }

		public long FieldBossKillsAchievementPoint { get; set; }

	
		public QuestCompletionFieldBossKillsAchievement() {}


		public QuestCompletionFieldBossKillsAchievement(long fieldBossKillsAchievementPoint)
		{
			FieldBossKillsAchievementPoint = fieldBossKillsAchievementPoint;
		}


		public QuestCompletionFieldBossKillsAchievement(QuestCompletionFieldBossKillsAchievement x)
			: this(
				x.FieldBossKillsAchievementPoint) {}


		static QuestCompletionFieldBossKillsAchievement()
		{
			// The single RecordFieldInfo declares long, matching the long cast in Set. A boxed int
			// passed to Set would throw InvalidCastException, because unboxing requires the exact
			// type.
			TypeRepository.Register(typeof(QuestCompletionFieldBossKillsAchievement), new MergedChildTypeInfo(typeof(QuestCompletionFieldBossKillsAchievement), new[]{new RecordFieldInfo(typeof(long), "field_boss_kills_achievement_point", 0)}, -1470185518, New, (int)20, null));
		}


		private static QuestCompletionFieldBossKillsAchievement New()
		{
			return new QuestCompletionFieldBossKillsAchievement();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case (int)0:
					return FieldBossKillsAchievementPoint;
			}
			return null;
		}


		 void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case (int)0:
					FieldBossKillsAchievementPoint = (long)value;
					break;
			}
		}
	}
}
