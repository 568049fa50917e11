/*
 * Wraps one field detail as a displayable field object and, on each tick, tells the inventory
 * whether to keep, refresh or drop it. The decision rests on expiry and on moments that fall
 * between the previous and the current tick.
 */
using Belsavio.DataModels;
using WelneLio;
using System;
using System.Linq;

namespace Belsavio.Field.DataModels
{
	public class FieldDetailObject : FieldObject
	{
		public FieldDetail Detail { get; internal set; }
		public FieldDetailObject(FieldDetail detail, ConvertMatrix matrix, RangeChecker range) : base(matrix, range)
		{
			Detail = detail;
			Velocity = default(PositionVector);
			// フルリロード時のみ位置が更新される。作ったタイミングのみ設定しておく
			Position = Detail.Position.AsVector();
		}

		public override FieldObjectChangeMethod Update(DateTimeOffset previous, DateTimeOffset now)
		{
			// 期限切れ
			if(Detail.IsExpired(now))
			{
				// An expired resource whose EndResource is still above zero is refreshed instead
				// of removed.
				if(Detail is IFieldResource fieldResource
					&& fieldResource.JobCollection.EndResource > 0)
				{
					return FieldObjectChangeMethod.Update;
				}
				return FieldObjectChangeMethod.Remove;
			}
			if(Detail.Discriminator == FieldDetailType.FieldBoss)
			{
				var detail = (FieldDetailFieldBoss)Detail;
				// Each time check fires only on the tick whose window (previous, now] contains the
				// moment. With ProtectionEndDate 10:00, previous 9:59 and now 10:01 give Update,
				// and the next tick, starting at 10:01, gives None.
				if(detail.IsSummoned
					&& detail.SummonerInfo.ProtectionEndDate > previous
					&& detail.SummonerInfo.ProtectionEndDate <= now)
				{
					// 召喚制限終了
					return FieldObjectChangeMethod.Update;
				}
				if(detail.IsTimeAttackTarget
					&& detail.TimeAttackInfo.BeginTime > previous
					&& detail.TimeAttackInfo.BeginTime <= now)
				{
					// 討伐許可時刻
					return FieldObjectChangeMethod.Update;
				}
			}
			if(Detail.Discriminator == FieldDetailType.WarTrace)
			{
				var detail = (FieldDetailWarTrace)Detail;
				// 陣痕の占領場所
				if(detail.OccupancyEndDate > previous
					&& detail.OccupancyEndDate <= now)
				{
					return FieldObjectChangeMethod.Update;
				}
			}

			if(Detail.Discriminator == FieldDetailType.DriftingFieldBossTrace)
			{
				var detail = (FieldDetailDriftingFieldBossTrace)Detail;
				// 疾る戦痕
				if(detail.EndDate > previous
					&& detail.EndDate <= now)
				{
					return FieldObjectChangeMethod.Update;
				}
			}
			return FieldObjectChangeMethod.None;
		}
		public override void CheckRange()
		{
			IsInRange = Range.Range.Contains(ViewPosition);
		}

		public override int Id => Detail.Id;
	}
}
