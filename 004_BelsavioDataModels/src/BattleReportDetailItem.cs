/*
 * Holds one side of a battle detail: an offensive flag and the assisting users on that side. The
 * users sequence becomes a new array whose elements pass through DeepClone. The two fields are
 * registered at indices 0 and 1. Both repository setters store their repository and hand it to the
 * Users array when it is present.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class BattleReportDetailItem :  GeneratedCommon.Reflection.IRecordAccessor,GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		public bool IsOffensive { get; set; }
		public BattleAssistedUser[] Users { get; set; }
		public BattleReportDetailItem()
		{
		}
		public BattleReportDetailItem(bool isOffensive, IEnumerable<Belsavio.DataModels.BattleAssistedUser> users)
		{
			this.IsOffensive = isOffensive;
			// A null sequence leaves Users null and an empty one yields a zero-length array, so
			// callers must handle both cases.
			if (users != null)this.Users = (from a in users select (Belsavio.DataModels.BattleAssistedUser)a.DeepClone()).ToArray();
		}
		public BattleReportDetailItem(BattleReportDetailItem x)
			: this(x.IsOffensive, x.Users)
		{
		}
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		static BattleReportDetailItem()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(BattleReportDetailItem),
					new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(BattleReportDetailItem), new[]
					{
						new RecordFieldInfo (typeof(bool), "is_offensive", 0),
						new RecordFieldInfo (typeof(Belsavio.DataModels.BattleAssistedUser[]), "users", 1)
						}, 1059682096, 
					New, 
					null
					)
				);
		}
		private static BattleReportDetailItem New()
		{
			return new BattleReportDetailItem();
		}
		#region IRecordAccessor メンバ

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.IsOffensive;
				case 1: return this.Users;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					IsOffensive = (bool)value;
					break;
				case 1:
					// The value is stored as given, with no DeepClone, so the record shares the
					// array reference with the caller.
					Users = (Belsavio.DataModels.BattleAssistedUser[])value;
					break;
			}
		}

		#endregion
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(Users != null)Users.SetRepository(repository);
		}
		/// <summary>
		/// Same forwarding as the master version, but with the sync repository.
		/// </summary>
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(Users != null)Users.SetRepository(repository);
		}
	}
}
