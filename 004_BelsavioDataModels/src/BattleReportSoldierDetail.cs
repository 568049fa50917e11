/*
 * Holds one soldier type's tally in a battle report: living, wounded and killed counts keyed by a
 * master id, with their sum exposed as Embeded. The static constructor registers four record
 * fields under indices 0–3, and the explicit Get/Set use the same indices, so the two must stay in
 * step. SoldierMaster looks up through the MasterRepository handed in by SetRepository, so that
 * call must come first.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class BattleReportSoldierDetail : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
	{
		/// <summary>
		/// Computed rather than stored, so it is not a record field; e.g. 5 living, 2 wounded and 1
		/// killed give 8.
		/// </summary>
		public int Embeded => Living + Wounded + Killed;

		protected MasterRepository _masters;

		public int MasterId { get; set; }
		public int Living { get; set; }
		public int Wounded { get; set; }
		public int Killed { get; set; }

		public BattleReportSoldierDetail()
		{
		}

		public BattleReportSoldierDetail(int masterId, int living, int wounded, int killed)
		{
			MasterId = masterId;
			Living = living;
			Wounded = wounded;
			Killed = killed;
		}

		public BattleReportSoldierDetail(BattleReportSoldierDetail x) : this(x.MasterId, x.Living, x.Wounded, x.Killed)
		{
		}

		static BattleReportSoldierDetail()
		{
			TypeRepository.Register(typeof(BattleReportSoldierDetail), new ComplexTypeInfo(typeof(BattleReportSoldierDetail), new[]
			{
				new RecordFieldInfo(typeof(int), "master_id", 0),
				new RecordFieldInfo(typeof(int), "living", 1),
				new RecordFieldInfo(typeof(int), "wounded", 2),
				new RecordFieldInfo(typeof(int), "killed", 3),
			}, -757535098, New, (Func<object, IRecordAccessor>)null));
		}

		private static BattleReportSoldierDetail New() => new BattleReportSoldierDetail();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return MasterId;
				case 1: return Living;
				case 2: return Wounded;
				case 3: return Killed;
				// An index outside 0–3 yields null rather than throwing.
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Unboxing requires a boxed int; a null value here throws.
				case 0: MasterId = (int)value; break;
				case 1: Living = (int)value; break;
				case 2: Wounded = (int)value; break;
				case 3: Killed = (int)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		/// <summary>
		/// _masters stays null until SetRepository runs, so reading this earlier throws a
		/// NullReferenceException.
		/// </summary>
		public SoldierMaster SoldierMaster => _masters.GetSoldier(MasterId);


		/// <summary>
		/// The Id is the master id, so two details for the same soldier master have equal
		/// identities.
		/// </summary>
		Identity IIdentifiable.Id => (Identity)MasterId;
	}
}
