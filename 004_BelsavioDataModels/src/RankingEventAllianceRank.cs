/*
 * Pairs a rank with an alliance id as two ints, registered with TypeRepository as the fields rank
 * (0) and alliance_id (1). Record code can build it through New and access each field by index.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class RankingEventAllianceRank : IRecordAccessor
	{
		public int Rank { get; set; }

		public int AllianceId { get; set; }

	
		public RankingEventAllianceRank() {}


		public RankingEventAllianceRank(int rank, int allianceId)
		{
			Rank = rank;
			AllianceId = allianceId;
		}


		/// <summary>
		/// Both fields are ints, so the copy constructor copies plain values and the result is
		/// independent of x; a null x throws NullReferenceException.
		/// </summary>
		public RankingEventAllianceRank(RankingEventAllianceRank x)
			: this(
				x.Rank,
				x.AllianceId) {}


		static RankingEventAllianceRank()
		{
			TypeRepository.Register(typeof(RankingEventAllianceRank), new ComplexTypeInfo(typeof(RankingEventAllianceRank), new[]{new RecordFieldInfo(typeof(int), "rank", 0), new RecordFieldInfo(typeof(int), "alliance_id", 1)}, -1616378802, New, null));
		}


		private static RankingEventAllianceRank New()
		{
			return new RankingEventAllianceRank();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case (int)0:
					return Rank;
				case (int)1:
					return AllianceId;
			}
			return null;
		}


		 void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case (int)0:
					Rank = (int)value;
					break;
				case (int)1:
					AllianceId = (int)value;
					break;
			}
		}
	}
}
