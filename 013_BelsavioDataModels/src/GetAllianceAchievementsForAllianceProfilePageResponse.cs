/*
 * Response record that groups four AchievementRanking values (power, field-boss kills, and soldier
 * kills split by attack and by defense) with the time they were last aggregated. The registration
 * lists them at slots 0–4 under snake_case names, and Get and Set map the same slots; none of the
 * fields is numeric, so GetNumber and SetNumber have empty switches. Compared with the
 * alliance-page response, it keeps power_achievement at slot 0, adds three rankings, and moves
 * last_aggregated_date_time from slot 1 to slot 4.
 */
using System;


namespace Belsavio.DataModels
{
	public struct GetAllianceAchievementsForAllianceProfilePageResponse :  GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public Belsavio.DataModels.AchievementRanking PowerAchievement { get; set; }
		public Belsavio.DataModels.AchievementRanking FieldBossKillsAchievement { get; set; }
		public Belsavio.DataModels.AchievementRanking SoldierKillsAchievementByAttack { get; set; }
		public Belsavio.DataModels.AchievementRanking SoldierKillsAchievementByDefense { get; set; }
		public System.DateTimeOffset LastAggregatedDateTime { get; set; }

		/// <summary>
		/// Every field must be supplied here; a value made with default(...), as the factory does,
		/// leaves all four rankings and the timestamp at their defaults.
		/// </summary>
		public GetAllianceAchievementsForAllianceProfilePageResponse(Belsavio.DataModels.AchievementRanking powerAchievement, Belsavio.DataModels.AchievementRanking fieldBossKillsAchievement, Belsavio.DataModels.AchievementRanking soldierKillsAchievementByAttack, Belsavio.DataModels.AchievementRanking soldierKillsAchievementByDefense, System.DateTimeOffset lastAggregatedDateTime)
		{
			this.PowerAchievement = powerAchievement;
			this.FieldBossKillsAchievement = fieldBossKillsAchievement;
			this.SoldierKillsAchievementByAttack = soldierKillsAchievementByAttack;
			this.SoldierKillsAchievementByDefense = soldierKillsAchievementByDefense;
			this.LastAggregatedDateTime = lastAggregatedDateTime;
		}
		/// <summary>
		/// Names and slot numbers here must match the switch cases below; the flag is false for
		/// every field because none goes through the number accessors.
		/// </summary>
		static GetAllianceAchievementsForAllianceProfilePageResponse()
		{
			GeneratedCommon.Reflection.TypeRepository.Register
			(
				typeof(Belsavio.DataModels.GetAllianceAchievementsForAllianceProfilePageResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo
				(
					typeof(Belsavio.DataModels.GetAllianceAchievementsForAllianceProfilePageResponse),
					new GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.AchievementRanking), "power_achievement", 0, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.AchievementRanking), "field_boss_kills_achievement", 1, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.AchievementRanking), "soldier_kills_achievement_by_attack", 2, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.AchievementRanking), "soldier_kills_achievement_by_defense", 3, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.DateTimeOffset), "last_aggregated_date_time", 4, false),
					},
					483866251,
					() => default(Belsavio.DataModels.GetAllianceAchievementsForAllianceProfilePageResponse),
					null
				)
			);
		}
		/// <summary>
		/// Slots 0–3 return rankings and slot 4 returns the DateTimeOffset boxed; any other index
		/// returns null.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0: return this.PowerAchievement;
			case 1: return this.FieldBossKillsAchievement;
			case 2: return this.SoldierKillsAchievementByAttack;
			case 3: return this.SoldierKillsAchievementByDefense;
			case 4: return this.LastAggregatedDateTime;
			}
			return null;
		}
		/// <summary>
		/// There are no numeric fields, so every index gives default(Number).
		/// </summary>
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		/// <summary>
		/// Each slot casts to its own type, so passing a DateTimeOffset to slots 0–3 or a ranking
		/// to slot 4 throws InvalidCastException; unknown slots are ignored.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
		{
			switch (index)
			{
			case 0: this.PowerAchievement = (Belsavio.DataModels.AchievementRanking)value; break;
			case 1: this.FieldBossKillsAchievement = (Belsavio.DataModels.AchievementRanking)value; break;
			case 2: this.SoldierKillsAchievementByAttack = (Belsavio.DataModels.AchievementRanking)value; break;
			case 3: this.SoldierKillsAchievementByDefense = (Belsavio.DataModels.AchievementRanking)value; break;
			case 4: this.LastAggregatedDateTime = (System.DateTimeOffset)value; break;
			}
		}
		/// <summary>
		/// The switch is empty, so number writes are dropped for every slot.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
	}
}
