/*
 * Response record that carries one AchievementRanking and the time of the last aggregation,
 * exposed to the reflection layer by slot number, with power_achievement at 0 and
 * last_aggregated_date_time at 1. The registered factory creates it with default(...), and because
 * neither field is numeric, the number accessors have no cases.
 */
using System;


namespace Belsavio.DataModels
{
	public struct GetAllianceAchievementsForAlliancePageResponse :  GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public Belsavio.DataModels.AchievementRanking PowerAchievement { get; set; }
		public System.DateTimeOffset LastAggregatedDateTime { get; set; }

		public GetAllianceAchievementsForAlliancePageResponse(Belsavio.DataModels.AchievementRanking powerAchievement, System.DateTimeOffset lastAggregatedDateTime)
		{
			this.PowerAchievement = powerAchievement;
			this.LastAggregatedDateTime = lastAggregatedDateTime;
		}
		/// <summary>
		/// Registration runs in the static constructor; for a struct, that happens when an
		/// explicitly declared constructor is called or a static member is referenced, not when a
		/// value is made with default(...) as the factory here does.
		/// </summary>
		static GetAllianceAchievementsForAlliancePageResponse()
		{
			GeneratedCommon.Reflection.TypeRepository.Register
			(
				typeof(Belsavio.DataModels.GetAllianceAchievementsForAlliancePageResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo
				(
					typeof(Belsavio.DataModels.GetAllianceAchievementsForAlliancePageResponse),
					new GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.AchievementRanking), "power_achievement", 0, false),
						new GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.DateTimeOffset), "last_aggregated_date_time", 1, false),
					},
					-986394958,
					() => default(Belsavio.DataModels.GetAllianceAchievementsForAlliancePageResponse),
					null
				)
			);
		}
		/// <summary>
		/// Slots 0 and 1 return the two properties boxed; any other index returns null.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0: return this.PowerAchievement;
			case 1: return this.LastAggregatedDateTime;
			}
			return null;
		}
		/// <summary>
		/// The switch is empty, so every index yields default(Number).
		/// </summary>
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			}
			return default(GeneratedCommon.Serialization.Number);
		}
		/// <summary>
		/// Because the type is a struct, Set called through the interface changes the boxed copy
		/// the caller holds, not the variable the box was made from. A null or wrong-typed value
		/// throws on the cast, and unknown slots are ignored.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
		{
			switch (index)
			{
			case 0: this.PowerAchievement = (Belsavio.DataModels.AchievementRanking)value; break;
			case 1: this.LastAggregatedDateTime = (System.DateTimeOffset)value; break;
			}
		}
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
	}
}
