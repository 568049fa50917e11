/*
 * Represents a ranking record measured as a point total. Its milestone value, display text and
 * progress all come from Point, the single serialized field at index 0.
 */
namespace Belsavio.DataModels
{
	using System.Linq;
	using WelneLio;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Serialization;

	public class RankingEventRankRecordPoint : RankingEventRankRecord, IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// Treats requiredPoints as cumulative totals in array order and gives each milestone an
		/// equal share of the bar, however wide its span. Example: {100, 300} with Point 150: the
		/// first step leaves 50, the second needs 300 - 100 = 200, so the result is (50 / 200 + 1)
		/// * 0.5 = 0.625. Point 300 or more passes every step and returns 1, and a null or empty
		/// array returns 0.
		/// </summary>
		public override float GetProgressValue(long[] requiredPoints)
		{
			if (requiredPoints == null || !requiredPoints.Any()) {
				return 0f;
			}

			long record = Point;

			for (int milestone = 0; milestone < requiredPoints.Length; milestone++) {
				long requiredPoint = requiredPoints[milestone];

				// 2つ目以降のマイルストーンの場合、この時点で record から引いてしまっているので、 requiredPoint を修正する
				if (milestone > 0) {
					requiredPoint -= requiredPoints[milestone - 1];
				}

				// カウントしていた値が現在のマイルストーンの必要値に満たない場合、プログレスの足しこみを終了する
				if (record < requiredPoint) {
					return ((float)record / requiredPoint + milestone) * (1f / requiredPoints.Length);
				}

				// マイルストーンの必要値よりも大きい値が格納されていた場合、退避後 record から退避した分を引く
				record -= requiredPoint;
			}

			// マイルストーン最終段階の場合は 100% を返す
			return 1f;
		}

		public override string RecordString
		{
			get
			{
				return Point.ToSeparateString();
			}
		}

		public override bool HasSuffix
		{
			get
			{
				return false;
			}
		}

		protected override long GetPointForMilestone()
		{
			return Point;
		}

		public override bool HasProgress
		{
			get
			{
				// A zero total counts as no progress, which matches GetCompletedMilestoneIndex
				// returning null for zero.
				return Point != 0;
			}
		}

		public override RankingEventRankRecordType Discriminator { get { return RankingEventRankRecordType.Point; } }

		public long Point { get; set; }

		public RankingEventRankRecordPoint()
		{
		}

		public RankingEventRankRecordPoint(long point)
		{
			Point = point;
		}

		static RankingEventRankRecordPoint()
		{
			TypeRepository.Register(typeof(RankingEventRankRecordPoint), new MergedChildTypeInfo(
				typeof(RankingEventRankRecordPoint),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(long), "point", 0, true),
				},
				-633208736,
				() => new RankingEventRankRecordPoint(),
				1,
				null));
		}

		object IRecordAccessor.Get(int index)
		{
			if (index == 0) {
				return Point;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			if (index == 0) {
				return (Number)Point;
			}
			return default(Number);
		}

		/// <summary>
		/// Unboxing requires a boxed long, so a boxed int or null throws; indices other than 0 are
		/// ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			if (index != 0) {
				return;
			}
			Point = (long)value;
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			if (index != 0) {
				return;
			}
			Point = (long)value;
		}
	}
}
