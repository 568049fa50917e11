/*
 * Request record of two optional integers, registered with TypeRepository at indexes 0 and 1 and
 * read or written by index through Get and Set.
 */
using GeneratedCommon.Reflection;


namespace Belsavio.DataModels
{
	public class GetAllianceAchievementsForAllianceProfilePageRequest : IRecordAccessor
	{
		public int? WorldId { get; set; }

		public int? Id { get; set; }


		public GetAllianceAchievementsForAllianceProfilePageRequest()
		{
		}

		public GetAllianceAchievementsForAllianceProfilePageRequest(int? worldId, int? id)
		{
			WorldId = worldId;
			Id = id;
		}

		public GetAllianceAchievementsForAllianceProfilePageRequest(GetAllianceAchievementsForAllianceProfilePageRequest x) : this(x.WorldId, x.Id) { }


		static GetAllianceAchievementsForAllianceProfilePageRequest()
		{
			TypeRepository.Register(typeof(GetAllianceAchievementsForAllianceProfilePageRequest), new ComplexTypeInfo(typeof(GetAllianceAchievementsForAllianceProfilePageRequest),
				new[] {
					new RecordFieldInfo(typeof(int?), "world_id", 0),
					new RecordFieldInfo(typeof(int?), "id", 1)
				},
				-1674256435, New, null));
		}

		private static GetAllianceAchievementsForAllianceProfilePageRequest New()
		{
			return new GetAllianceAchievementsForAllianceProfilePageRequest();
		}


		/// <summary>
		/// Both fields are nullable, so a null result can mean either an unset field or an index
		/// outside 0 and 1.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return WorldId;
				case 1: return Id;
			}
			return null;
		}

		/// <summary>
		/// Casting to int? accepts null, so clearing a field through Set works, but a boxed value
		/// of another type throws InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: WorldId = (int?)value; break;
				case 1: Id = (int?)value; break;
			}
		}
	}
}
