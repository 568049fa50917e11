/*
 * Holds an integer Id and an array of AllianceLevelMaster entries as a record registered with
 * TypeRepository, with Id at index 0 and the array at index 1. The value constructor builds a new
 * array from DeepClone on each element, and IIdentifiable exposes Id as an Identity.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary><para>アライアンスのマスタ</para><para>{プログラム以外で編集しない}</para></summary>
	public class AllianceMaster : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable {
		protected MasterRepository _masters;
		/// <summary>アライアンスマスタID</summary>
		public int Id { get; set; }
		/// <summary>アライアンスレベルマスタ</summary>
		public AllianceLevelMaster[] LevelMasters { get; set; }
		#region Constructors
		public AllianceMaster() {
		}
		/// <summary>
		/// A null levelMasters leaves LevelMasters null, and an empty sequence gives an empty
		/// array.
		/// </summary>
		public AllianceMaster(int id, IEnumerable<AllianceLevelMaster> levelMasters) {
			this.Id = id;
			if (levelMasters != null)
				this.LevelMasters = levelMasters.Select(a => a.DeepClone()).ToArray();
		}
		public AllianceMaster(AllianceMaster x) :
			this(x.Id, x.LevelMasters) {
		}
		#endregion
		#region IRecordAccessor
		static AllianceMaster() {
			TypeRepository.Register(typeof(AllianceMaster),
				new ComplexTypeInfo(typeof(AllianceMaster), new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(int), "id", 0),
					new RecordFieldInfo(typeof(AllianceLevelMaster[]), "level_masters", 1),
				}, -1789522142, New));
		}
		static AllianceMaster New() { return new AllianceMaster(); }
		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.Id;
				case 1: return this.LevelMasters;
				default: return null;
			}
		}
		/// <summary>
		/// Stores the array reference as given, with no DeepClone on its elements.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.Id = (int)value; break;
				case 1: this.LevelMasters = (AllianceLevelMaster[])value; break;
			}
		}
		#endregion
		#region IDependent
		/// <summary>
		/// Only stores the repository; it is not passed on to the entries of LevelMasters.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			this._masters = repository;
		}
		#endregion
		Identity IIdentifiable.Id {
			get {
				return (Identity)this.Id;
			}
		}
	}
}
