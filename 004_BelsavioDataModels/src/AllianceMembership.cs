/*
 * A member's rank and optional assignment type, registered as two indexed fields and read or
 * written through IRecordAccessor.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class AllianceMembership : IRecordAccessor
	{
		/// <summary>
		/// Ranks run from MinRank 1 to MaxRank 5, so RankLength, set to MaxRank, is the count of
		/// ranks; this holds only while MinRank stays 1.
		/// </summary>
		public const int MinRank = 1;
		public const int MaxRank = 5;
		public const int RankLength = MaxRank;
		
		/// <summary>
		/// 1～5 (白銀金鉄神)
		/// </summary>
		public int Rank { get; set; }

		/// <summary>
		/// 称号
		/// </summary>
		public AllianceAssignmentType? Type { get; set; }

public AllianceMembership()
		{
		}
		/// <summary>
		/// Stores rank as given; nothing here checks it against MinRank and MaxRank.
		/// </summary>
		public AllianceMembership(int rank, AllianceAssignmentType? type)
		{
			Rank = rank;
			Type = type;
		}
		public AllianceMembership(AllianceMembership x) : this(x.Rank, x.Type)
		{
		}

		static AllianceMembership()
		{
			TypeRepository.Register(typeof(AllianceMembership), new ComplexTypeInfo(typeof(AllianceMembership), new []{new RecordFieldInfo(typeof (int), "rank", 0), new RecordFieldInfo(typeof (AllianceAssignmentType?), "type", 1)}, -989403975, New));
		}
		private static AllianceMembership New() => new AllianceMembership();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Rank;
				case 1: return Type;
			}

			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Rank = (int)value; break;
				case 1: Type = (AllianceAssignmentType?)value; break;
			}
		}
	}
}
