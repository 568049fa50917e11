/*
 * Records progress on one mission: the id of its master entry, the points gained and an end time,
 * as a three-field record registered with TypeRepository. The master entry itself is not stored.
 * AllianceMissionMaster looks it up by MasterId in the MasterRepository supplied through
 * SetRepository, so that call must come before any read of it.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using System;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary>
	///<para>アライアンスのミッション</para>
	///<para>アライアンスがこなしておくべきミッション</para>
	///<para>{プログラム以外で編集しない}</para>
	///</summary>
	///<remarks>
	///<para>RecordFlagsの種類：{Copyable}</para>
	///</remarks>
	public class AllianceMission : IRecordAccessor, IDependent<MasterRepository> {
		protected MasterRepository _masters;
		///<summary><para>マスターID</para><para>紐づくアライアンスミッションマスタ情報AllianceMissionMasterのID</para></summary>
		public int MasterId {
			get;
			set;
		}
		///<summary><para>獲得したポイント</para></summary>
		public long Point {
			get;
			set;
		}
		///<summary><para>終了日時</para></summary>
		public System.DateTimeOffset EndDate { get; set; }
		///<summary><para>関連するアライアンスミッションマスタ</para><para>自動取得</para></summary>
		public AllianceMissionMaster AllianceMissionMaster {
			get {
				return this._masters.GetAllianceMission(this.MasterId);
			}
		}
		#region Constructors
		public AllianceMission() {
		}
		public AllianceMission(int masterId, long point, System.DateTimeOffset endDate) {
			this.MasterId = masterId;
			this.Point = point;
			this.EndDate = endDate;
		}
		public AllianceMission(AllianceMission x) :
			this(x.MasterId, x.Point, x.EndDate) {
		}
		#endregion
		#region IRecordAccessor
		static AllianceMission() {
			TypeRepository.Register(typeof(AllianceMission),
				new ComplexTypeInfo(typeof(AllianceMission), new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(int), "master_id", 0),
					new RecordFieldInfo(typeof(long), "point", 1),
					new RecordFieldInfo(typeof(System.DateTimeOffset), "end_date", 2),
				}, 1439746036, New));
		}
		static AllianceMission New() { return new AllianceMission(); }
		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.MasterId;
				case 1: return this.Point;
				case 2: return this.EndDate;
				default: return null;
			}
		}
		/// <summary>
		/// A boxed int at index 1 throws InvalidCastException because unboxing to long needs an
		/// exact long; unknown indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.MasterId = (int)value; break;
				case 1: this.Point = (long)value; break;
				case 2: this.EndDate = (System.DateTimeOffset)value; break;
			}
		}
		#endregion
		#region IDependent
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			this._masters = repository;
		}
		#endregion
	}
}
