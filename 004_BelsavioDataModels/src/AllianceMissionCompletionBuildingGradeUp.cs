/*
 * Completion condition for AllianceMissionCompletionType.BuildingGradeUp, carrying one optional
 * building master id; according to its summary, a null MasterId means any building counts. It
 * registers with TypeRepository as a merged child, with MasterId at field index 0 under master_id,
 * its New factory and its discriminator. AllianceMissionCompletion.New(disc) also returns this
 * type for any discriminator it has no case for.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary>
	///<para>指定した建物のグレードアップが行われたか</para>
	///<para>{プログラム以外で編集しない}</para>
	///</summary>
	///<remarks>
	///<para>RecordFlagsの種類：{EnableNull}, TypeFlagsの種類：{Stored}</para>
	///<para>継承元：{AllianceMissionCompletion}</para>
	///</remarks>
	public class AllianceMissionCompletionBuildingGradeUp : AllianceMissionCompletion, IRecordAccessor {
		///<summary>識別子を取得する</summary>
		public override AllianceMissionCompletionType Discriminator {
			get {
				return AllianceMissionCompletionType.BuildingGradeUp;
			}
		}
		///<summary><para>建物マスタID</para><para>nullならば任意の建物で評価する</para></summary>
		public int? MasterId {
			get;
			set;
		}
		#region Constructors
		public AllianceMissionCompletionBuildingGradeUp() {
		}
		public AllianceMissionCompletionBuildingGradeUp(int? masterId) {
			this.MasterId = masterId;
		}
		public AllianceMissionCompletionBuildingGradeUp(AllianceMissionCompletionBuildingGradeUp x) :
			this(x.MasterId) {
		}
		#endregion
		#region IRecordAccessor
		static AllianceMissionCompletionBuildingGradeUp() {
			TypeRepository.Register(typeof(AllianceMissionCompletionBuildingGradeUp),
				new MergedChildTypeInfo(typeof(AllianceMissionCompletionBuildingGradeUp), new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(int?), "master_id", 0),
				}, 1323124880, New, (int)AllianceMissionCompletionType.BuildingGradeUp));
		}
		static AllianceMissionCompletionBuildingGradeUp New() { return new AllianceMissionCompletionBuildingGradeUp(); }
		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.MasterId;
				default: break;
			}
			return null;
		}
		/// <summary>
		/// The cast to int? accepts null, so a null value clears MasterId instead of throwing; a
		/// boxed value of another type throws InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.MasterId = (int?)value; break;
			}
		}
		#endregion
	}
}
