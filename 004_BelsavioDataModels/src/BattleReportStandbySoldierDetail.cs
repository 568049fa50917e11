/*
 * Records one user's standby soldiers in a battle report: a user outline and an array of soldiers.
 * Both pass through DeepClone in the field constructor. The static constructor registers them at
 * indices 0 and 1 for the Get and Set switches. Each SetRepository call stores its repository and
 * passes it to the user and the soldier array, skipping either one if it is null.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class BattleReportStandbySoldierDetail :  GeneratedCommon.Reflection.IRecordAccessor,GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		public UserOutline User { get; set; }
		public Soldier[] Soldiers { get; set; }
		public BattleReportStandbySoldierDetail()
		{
		}
		public BattleReportStandbySoldierDetail(Belsavio.DataModels.UserOutline user, IEnumerable<Belsavio.DataModels.Soldier> soldiers)
		{
			if (user != null) this.User = (Belsavio.DataModels.UserOutline)user.DeepClone();
			// The query runs inside ToArray, so the sequence is enumerated once and a lazy source
			// is consumed here.
			if (soldiers != null)this.Soldiers = (from a in soldiers select (Belsavio.DataModels.Soldier)a.DeepClone()).ToArray();
		}
		public BattleReportStandbySoldierDetail(BattleReportStandbySoldierDetail x)
			: this(x.User, x.Soldiers)
		{
		}
		/// <summary>
		/// These are assigned only by the two SetRepository methods and start null.
		/// </summary>
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		static BattleReportStandbySoldierDetail()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(BattleReportStandbySoldierDetail),
					new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(BattleReportStandbySoldierDetail), new[]
					{
						new RecordFieldInfo (typeof(Belsavio.DataModels.UserOutline), "user", 0),
						new RecordFieldInfo (typeof(Belsavio.DataModels.Soldier[]), "soldiers", 1)
						}, 1154755991, 
					New, 
					null
					)
				);
		}
		private static BattleReportStandbySoldierDetail New()
		{
			return new BattleReportStandbySoldierDetail();
		}
		#region IRecordAccessor メンバ

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.User;
				case 1: return this.Soldiers;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// A User assigned through Set does not receive the repositories already stored
					// on this instance; call SetRepository again afterwards.
					User = (Belsavio.DataModels.UserOutline)value;
					break;
				case 1:
					Soldiers = (Belsavio.DataModels.Soldier[])value;
					break;
			}
		}

		#endregion
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(this.User != null)this.User.SetRepository(repository);
			if(Soldiers != null)Soldiers.SetRepository(repository);
		}
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(this.User != null)this.User.SetRepository(repository);
			if(Soldiers != null)Soldiers.SetRepository(repository);
		}
	}
}
