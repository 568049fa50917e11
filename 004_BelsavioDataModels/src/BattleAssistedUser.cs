/*
 * Records one assisting user in a battle: the user outline, a decimated-soldier count and
 * per-soldier details. Besides the index-based access registered in the static constructor, it
 * accepts a MasterRepository and a SyncRepository. It keeps each repository in a protected field
 * and hands it down to its nested members.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class BattleAssistedUser :  GeneratedCommon.Reflection.IRecordAccessor,GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		public UserOutline User { get; set; }
		public int DecimatedSoldiers { get; set; }
		public BattleReportSoldierDetail[] Soldiers { get; set; }
		public BattleAssistedUser()
		{
		}
		public BattleAssistedUser(Belsavio.DataModels.UserOutline user, int decimatedSoldiers, IEnumerable<Belsavio.DataModels.BattleReportSoldierDetail> soldiers)
		{
			// Reference-type members go through DeepClone and the int is assigned directly; a null
			// user leaves User null.
			if (user != null) this.User = (Belsavio.DataModels.UserOutline)user.DeepClone();
			this.DecimatedSoldiers = decimatedSoldiers;
			if (soldiers != null)this.Soldiers = (from a in soldiers select (Belsavio.DataModels.BattleReportSoldierDetail)a.DeepClone()).ToArray();
		}
		public BattleAssistedUser(BattleAssistedUser x)
			: this(x.User, x.DecimatedSoldiers, x.Soldiers)
		{
		}
		/// <summary>
		/// Both fields stay null until the matching SetRepository is called; no constructor sets
		/// them, the copy constructor included.
		/// </summary>
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		static BattleAssistedUser()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(BattleAssistedUser),
					new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(BattleAssistedUser), new[]
					{
						new RecordFieldInfo (typeof(Belsavio.DataModels.UserOutline), "user", 0),
						new RecordFieldInfo (typeof(int), "decimated_soldiers", 1),
						new RecordFieldInfo (typeof(Belsavio.DataModels.BattleReportSoldierDetail[]), "soldiers", 2)
						}, -618325879, 
					New, 
					null
					)
				);
		}
		private static BattleAssistedUser New()
		{
			return new BattleAssistedUser();
		}
		#region IRecordAccessor メンバ

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.User;
				case 1: return this.DecimatedSoldiers;
				case 2: return this.Soldiers;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					User = (Belsavio.DataModels.UserOutline)value;
					break;
				case 1:
					DecimatedSoldiers = (int)value;
					break;
				case 2:
					Soldiers = (Belsavio.DataModels.BattleReportSoldierDetail[])value;
					break;
			}
		}

		#endregion
		/// <summary>
		/// Forwards the master repository to User and to the Soldiers array, skipping whichever is
		/// null. Members assigned after this call, through properties or Set, do not receive it
		/// unless SetRepository is called again.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(this.User != null)this.User.SetRepository(repository);
			if(Soldiers != null)Soldiers.SetRepository(repository);
		}
		/// <summary>
		/// Forwards the sync repository to User only.
		/// </summary>
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(this.User != null)this.User.SetRepository(repository);
		}
	}
}
