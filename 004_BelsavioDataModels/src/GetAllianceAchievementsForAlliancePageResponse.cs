/*
 * Response record holding one achievement ranking and the time of the last aggregation, registered
 * with TypeRepository so it can be created through New and filled by index through Set.
 */
using System;

using GeneratedCommon.Reflection;


namespace Belsavio.DataModels
{
	public class GetAllianceAchievementsForAlliancePageResponse : IRecordAccessor
	{
		public AchievementRanking PowerAchievement { get; set; }

		public DateTimeOffset LastAggregatedDateTime { get; set; }


		public GetAllianceAchievementsForAlliancePageResponse()
		{
		}

		/// <summary>
		/// The ranking is deep-cloned when non-null; the DateTimeOffset is a value type and is
		/// copied by assignment.
		/// </summary>
		public GetAllianceAchievementsForAlliancePageResponse(AchievementRanking powerAchievement, DateTimeOffset lastAggregatedDateTime)
		{
			if (powerAchievement != null) PowerAchievement = powerAchievement.DeepClone();
			LastAggregatedDateTime = lastAggregatedDateTime;
		}

		public GetAllianceAchievementsForAlliancePageResponse(GetAllianceAchievementsForAlliancePageResponse x) : this(x.PowerAchievement, x.LastAggregatedDateTime) { }


		static GetAllianceAchievementsForAlliancePageResponse()
		{
			TypeRepository.Register(typeof(GetAllianceAchievementsForAlliancePageResponse), new ComplexTypeInfo(typeof(GetAllianceAchievementsForAlliancePageResponse),
				new[] {
					new RecordFieldInfo(typeof(AchievementRanking), "power_achievement", 0),
					new RecordFieldInfo(typeof(DateTimeOffset), "last_aggregated_date_time", 1)
				},
				56292252, New, null));
		}

		private static GetAllianceAchievementsForAlliancePageResponse New()
		{
			return new GetAllianceAchievementsForAlliancePageResponse();
		}


		/// <summary>
		/// LastAggregatedDateTime comes back boxed, so changing the returned object cannot affect
		/// this instance.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return PowerAchievement;
				case 1: return LastAggregatedDateTime;
			}
			return null;
		}

		/// <summary>
		/// Index 1 unboxes to DateTimeOffset, so a null value there throws, whereas null is a valid
		/// value for the ranking at index 0.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: PowerAchievement = (AchievementRanking)value; break;
				case 1: LastAggregatedDateTime = (DateTimeOffset)value; break;
			}
		}
	}
}
