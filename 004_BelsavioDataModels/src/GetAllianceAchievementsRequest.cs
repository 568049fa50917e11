/*
 * Request record naming an alliance by id with an optional world, registered with TypeRepository
 * at indexes 0 and 1 for index-based access through Get and Set.
 */
using GeneratedCommon.Reflection;


namespace Belsavio.DataModels
{
	public class GetAllianceAchievementsRequest : IRecordAccessor
	{
		public int? WorldId { get; set; }

		public int AllianceId { get; set; }


		public GetAllianceAchievementsRequest()
		{
		}

		/// <summary>
		/// WorldId may be null while AllianceId always holds a value, which stays 0 when the object
		/// is built through New.
		/// </summary>
		public GetAllianceAchievementsRequest(int? worldId, int allianceId)
		{
			WorldId = worldId;
			AllianceId = allianceId;
		}

		public GetAllianceAchievementsRequest(GetAllianceAchievementsRequest x) : this(x.WorldId, x.AllianceId) { }


		static GetAllianceAchievementsRequest()
		{
			TypeRepository.Register(typeof(GetAllianceAchievementsRequest), new ComplexTypeInfo(typeof(GetAllianceAchievementsRequest),
				new[] {
					new RecordFieldInfo(typeof(int?), "world_id", 0),
					new RecordFieldInfo(typeof(int), "alliance_id", 1)
				},
				1732237405, New, null));
		}

		private static GetAllianceAchievementsRequest New()
		{
			return new GetAllianceAchievementsRequest();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return WorldId;
				case 1: return AllianceId;
			}
			return null;
		}

		/// <summary>
		/// WorldId accepts null through the int? cast, but AllianceId unboxes to int, so a null
		/// value at index 1 throws NullReferenceException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: WorldId = (int?)value; break;
				case 1: AllianceId = (int)value; break;
			}
		}
	}
}
