/*
 * Represents a time-attack ranking record with an optional time in seconds and a victory count.
 * Milestones and progress use the victory count, while the display text uses the time. The fields
 * are serialized as time_record at index 0 and victory_count at index 1.
 */
namespace Belsavio.DataModels
{
	using System.Linq;
	using System;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Serialization;

	public class RankingEventRankRecordTimeAttack : RankingEventRankRecord, IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// Unlike the point record, progress is the victory count divided by the last element only,
		/// neither cumulative nor clamped: {5, 10} with 3 victories gives 0.3, and with 12
		/// victories gives 1.2. Last throws on an empty array, and a null array throws too.
		/// </summary>
		public override float GetProgressValue(long[] requiredPoints)
		{
			return (float)VictoryCount / requiredPoints.Last();
		}

		public override string RecordString
		{
			get
			{
				// Formats the seconds with the standard TimeSpan format, so 3725 becomes
				// "01:02:05"; with no time the result is an empty string.
				return TimeRecord != null ? TimeSpan.FromSeconds(TimeRecord.Value).ToString() : string.Empty;
			}
		}

		public override bool HasSuffix
		{
			get
			{
				return true;
			}
		}

		protected override long GetPointForMilestone()
		{
			return VictoryCount;
		}

		public override bool HasProgress
		{
			get
			{
				// A recorded time counts as progress even when there are zero victories.
				return VictoryCount != 0 || TimeRecord.HasValue;
			}
		}

		public override RankingEventRankRecordType Discriminator { get { return RankingEventRankRecordType.TimeAttack; } }

		public ulong? TimeRecord { get; set; }

		public int VictoryCount { get; set; }

		public RankingEventRankRecordTimeAttack()
		{
		}

		public RankingEventRankRecordTimeAttack(ulong? timeRecord, int victoryCount)
		{
			TimeRecord = timeRecord;
			VictoryCount = victoryCount;
		}

		static RankingEventRankRecordTimeAttack()
		{
			TypeRepository.Register(typeof(RankingEventRankRecordTimeAttack), new MergedChildTypeInfo(
				typeof(RankingEventRankRecordTimeAttack),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(ulong?), "time_record", 0, true),
					new RecordFieldInfo(typeof(int), "victory_count", 1, true),
				},
				-2094309187,
				() => new RankingEventRankRecordTimeAttack(),
				2,
				null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return TimeRecord;
				case 1: return VictoryCount;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
				case 0: return (Number)TimeRecord;
				case 1: return (Number)VictoryCount;
			}
			return default(Number);
		}

		/// <summary>
		/// Index 0 accepts a boxed ulong or null, and index 1 needs a boxed int; other indices are
		/// ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: TimeRecord = (ulong?)value; break;
				case 1: VictoryCount = (int)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index) {
				case 0: TimeRecord = (ulong?)value; break;
				case 1: VictoryCount = (int)value; break;
			}
		}
	}
}
