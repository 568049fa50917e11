/*
 * Defines the shared shape of an event record that holds either a point total or a time-attack
 * result, and works out which milestone a record has reached. Subclasses supply the milestone
 * value, the progress and the display text. New picks a subclass from a discriminator, and the
 * static constructor registers both subclasses with the record layer. The base holds no fields, so
 * its record accessors do nothing and each subclass re-implements them.
 */
namespace Belsavio.DataModels
{
	using System;
	using System.Linq;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Serialization;

	public abstract class RankingEventRankRecord : IRecordAccessor, IRecordNumberAccessor
	{
		public abstract float GetProgressValue(long[] requiredPoints);

		public abstract string RecordString { get; }

		public abstract bool HasSuffix { get; }

		protected abstract long GetPointForMilestone();

		/// <summary>
		/// Sorts a copy of requiredPoints ascending and returns the index, in sorted order, of the
		/// highest threshold met. Example: {100, 300, 200} with point 250 sorts to {100, 200, 300}
		/// and returns 1. Point 50, point 0 or an empty array returns null, and a null array
		/// throws. With {100, 100} and point 100, the last index, 1, is returned.
		/// </summary>
		public int? GetCompletedMilestoneIndex(long[] requiredPoints)
		{
			var point = GetPointForMilestone();

			if (!requiredPoints.Any() || point == 0) {
				return null;
			}

			var points = requiredPoints.OrderBy(x => x).ToArray();

			if (points.First() > point) {
				return null;
			}

			var milestone = points
				.Select((value, index) => new { value, index })
				.Last(x => x.value <= point)
				.index;

			return milestone;
		}

		public abstract bool HasProgress { get; }

		public virtual RankingEventRankRecordType Discriminator { get { return default(RankingEventRankRecordType); } }

		/// <summary>
		/// Any discriminator other than TimeAttack, including the default value, yields an empty
		/// point record.
		/// </summary>
		public static RankingEventRankRecord New(RankingEventRankRecordType disc)
		{
			switch (disc) {
				case RankingEventRankRecordType.TimeAttack:
					return new RankingEventRankRecordTimeAttack();
				default:
					return new RankingEventRankRecordPoint();
			}
		}

		static RankingEventRankRecord()
		{
			TypeRepository.Register(typeof(RankingEventRankRecord), new MergedBaseTypeInfo(
				typeof(RankingEventRankRecord),
				new RecordFieldInfo[0],
				-1335437755,
				new Type[] { typeof(RankingEventRankRecordPoint), typeof(RankingEventRankRecordTimeAttack) },
				null));
		}

		object IRecordAccessor.Get(int index)
		{
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		}

		protected RankingEventRankRecord()
		{
		}

		/// <summary>
		/// The record's point as its milestones count it: the point total, or the wins of a time attack.
		/// </summary>
		internal long MilestonePoint => GetPointForMilestone();
	}
}
