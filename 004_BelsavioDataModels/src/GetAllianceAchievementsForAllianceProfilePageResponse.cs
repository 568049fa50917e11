/*
 * Response record holding four achievement rankings, for power, field boss kills, and soldier
 * kills by attack and by defense, plus the last aggregation time. It registers its five fields
 * with TypeRepository at indexes 0 to 4 with New as its factory, and Get and Set switch over the
 * same indexes. Adding or reordering a field therefore means updating the registration, both
 * switches and the constructors together.
 */
using System;

using GeneratedCommon.Reflection;


namespace Belsavio.DataModels
{
	public class GetAllianceAchievementsForAllianceProfilePageResponse : IRecordAccessor
	{
		public AchievementRanking PowerAchievement { get; set; }

		public AchievementRanking FieldBossKillsAchievement { get; set; }

		public AchievementRanking SoldierKillsAchievementByAttack { get; set; }

		public AchievementRanking SoldierKillsAchievementByDefense { get; set; }

		public DateTimeOffset LastAggregatedDateTime { get; set; }


		public GetAllianceAchievementsForAllianceProfilePageResponse()
		{
		}

		/// <summary>
		/// Each ranking is deep-cloned on its own when non-null, so a copy never shares a ranking
		/// object with its source, and any null ranking stays null.
		/// </summary>
		public GetAllianceAchievementsForAllianceProfilePageResponse(AchievementRanking powerAchievement, AchievementRanking fieldBossKillsAchievement, AchievementRanking soldierKillsAchievementByAttack, AchievementRanking soldierKillsAchievementByDefense, DateTimeOffset lastAggregatedDateTime)
		{
			if (powerAchievement != null) PowerAchievement = powerAchievement.DeepClone();
			if (fieldBossKillsAchievement != null) FieldBossKillsAchievement = fieldBossKillsAchievement.DeepClone();
			if (soldierKillsAchievementByAttack != null) SoldierKillsAchievementByAttack = soldierKillsAchievementByAttack.DeepClone();
			if (soldierKillsAchievementByDefense != null) SoldierKillsAchievementByDefense = soldierKillsAchievementByDefense.DeepClone();
			LastAggregatedDateTime = lastAggregatedDateTime;
		}

		/// <summary>
		/// Delegates to the field constructor, so it copies exactly as deeply as that one does; a
		/// null x throws NullReferenceException.
		/// </summary>
		public GetAllianceAchievementsForAllianceProfilePageResponse(GetAllianceAchievementsForAllianceProfilePageResponse x) : this(x.PowerAchievement, x.FieldBossKillsAchievement, x.SoldierKillsAchievementByAttack, x.SoldierKillsAchievementByDefense, x.LastAggregatedDateTime) { }


		static GetAllianceAchievementsForAllianceProfilePageResponse()
		{
			TypeRepository.Register(typeof(GetAllianceAchievementsForAllianceProfilePageResponse), new ComplexTypeInfo(typeof(GetAllianceAchievementsForAllianceProfilePageResponse),
				new[] {
					new RecordFieldInfo(typeof(AchievementRanking), "power_achievement", 0),
					new RecordFieldInfo(typeof(AchievementRanking), "field_boss_kills_achievement", 1),
					new RecordFieldInfo(typeof(AchievementRanking), "soldier_kills_achievement_by_attack", 2),
					new RecordFieldInfo(typeof(AchievementRanking), "soldier_kills_achievement_by_defense", 3),
					new RecordFieldInfo(typeof(DateTimeOffset), "last_aggregated_date_time", 4)
				},
				347339903, New, null));
		}

		private static GetAllianceAchievementsForAllianceProfilePageResponse New()
		{
			return new GetAllianceAchievementsForAllianceProfilePageResponse();
		}


		/// <summary>
		/// Returns null for an index outside 0 to 4, the same value an unset ranking gives, so
		/// callers can't tell the two apart from the result.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return PowerAchievement;
				case 1: return FieldBossKillsAchievement;
				case 2: return SoldierKillsAchievementByAttack;
				case 3: return SoldierKillsAchievementByDefense;
				case 4: return LastAggregatedDateTime;
			}
			return null;
		}

		/// <summary>
		/// Only index 4 unboxes, so it throws on null; the ranking slots accept null, and unknown
		/// indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: PowerAchievement = (AchievementRanking)value; break;
				case 1: FieldBossKillsAchievement = (AchievementRanking)value; break;
				case 2: SoldierKillsAchievementByAttack = (AchievementRanking)value; break;
				case 3: SoldierKillsAchievementByDefense = (AchievementRanking)value; break;
				case 4: LastAggregatedDateTime = (DateTimeOffset)value; break;
			}
		}
	}
}
