/*
 * Pairs two detail items of the same type, one for the own side and one for the opponent.
 * Construction runs each through DeepClone when non-null. Index 0 maps to own and 1 to opponent,
 * both in the registration and in the Get and Set switches. Each SetRepository stores its
 * repository and passes it to whichever of the two items is present.
 */
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class BattleReportDetail :  GeneratedCommon.Reflection.IRecordAccessor,GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		public BattleReportDetailItem OwnDetail { get; set; }
		public BattleReportDetailItem OpponentDetail { get; set; }
		public BattleReportDetail()
		{
		}
		public BattleReportDetail(Belsavio.DataModels.BattleReportDetailItem ownDetail, Belsavio.DataModels.BattleReportDetailItem opponentDetail)
		{
			if (ownDetail != null) this.OwnDetail = (Belsavio.DataModels.BattleReportDetailItem)ownDetail.DeepClone();
			if (opponentDetail != null) this.OpponentDetail = (Belsavio.DataModels.BattleReportDetailItem)opponentDetail.DeepClone();
		}
		/// <summary>
		/// Copying routes through the field constructor, so the copy's detail items come from
		/// DeepClone, and its repository fields start null.
		/// </summary>
		public BattleReportDetail(BattleReportDetail x)
			: this(x.OwnDetail, x.OpponentDetail)
		{
		}
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		static BattleReportDetail()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(BattleReportDetail),
					new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(BattleReportDetail), new[]
					{
						new RecordFieldInfo (typeof(Belsavio.DataModels.BattleReportDetailItem), "own_detail", 0),
						new RecordFieldInfo (typeof(Belsavio.DataModels.BattleReportDetailItem), "opponent_detail", 1)
						}, 360363802, 
					New, 
					null
					)
				);
		}
		private static BattleReportDetail New()
		{
			return new BattleReportDetail();
		}
		#region IRecordAccessor メンバ

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.OwnDetail;
				case 1: return this.OpponentDetail;
			}
			// An unknown index returns null, which a caller cannot tell apart from an unset detail
			// item.
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					OwnDetail = (Belsavio.DataModels.BattleReportDetailItem)value;
					break;
				case 1:
					OpponentDetail = (Belsavio.DataModels.BattleReportDetailItem)value;
					break;
			}
		}

		#endregion
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(OwnDetail != null)OwnDetail.SetRepository(repository);
			if(OpponentDetail != null)OpponentDetail.SetRepository(repository);
		}
		/// <summary>
		/// Mirrors the master version for the sync repository and touches both sides.
		/// </summary>
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(OwnDetail != null)OwnDetail.SetRepository(repository);
			if(OpponentDetail != null)OpponentDetail.SetRepository(repository);
		}
	}
}
