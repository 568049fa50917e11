/*
 * Response record carrying an array of achievements, registered with TypeRepository as a single
 * field at index 0.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using GeneratedCommon.Reflection;


namespace Belsavio.DataModels
{
	public class GetAllianceAchievementsResponse : IRecordAccessor
	{
		public Achievement[] Achievements { get; set; }


		public GetAllianceAchievementsResponse()
		{
		}

		/// <summary>
		/// Accepts any sequence and turns it into a new array of deep clones, so later changes to
		/// the source or its elements don't reach this response; a null sequence leaves
		/// Achievements null.
		/// </summary>
		public GetAllianceAchievementsResponse(IEnumerable<Achievement> achievements)
		{
			if (achievements != null) Achievements = achievements.Select(a => a.DeepClone()).ToArray();
		}

		public GetAllianceAchievementsResponse(GetAllianceAchievementsResponse x) : this(x.Achievements) { }


		static GetAllianceAchievementsResponse()
		{
			TypeRepository.Register(typeof(GetAllianceAchievementsResponse), new ComplexTypeInfo(typeof(GetAllianceAchievementsResponse),
				new[] {
					new RecordFieldInfo(typeof(Achievement[]), "achievements", 0)
				},
				-1905103106, New, null));
		}

		private static GetAllianceAchievementsResponse New()
		{
			return new GetAllianceAchievementsResponse();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return Achievements;
			}
			return null;
		}

		/// <summary>
		/// Stores the array exactly as given, without the cloning the constructor performs.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: Achievements = (Achievement[])value; break;
			}
		}
	}
}
