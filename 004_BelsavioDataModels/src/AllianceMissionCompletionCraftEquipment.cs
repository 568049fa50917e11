/*
 * Completion condition for AllianceMissionCompletionType.CraftEquipment, holding one optional
 * building master id registered as field 0 under master_id; according to its summary, null means
 * any building is evaluated. Its layout is the same as the BuildingGradeUp condition, and only the
 * discriminator given at registration and returned by Discriminator tells the two apart.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary>
	///<para>建物内の指定した設備でレア装備を生産したかどうか</para>
	///<para>{プログラム以外で編集しない}</para>
	///</summary>
	///<remarks>
	///<para>RecordFlagsの種類：{EnableNull}, TypeFlagsの種類：{Stored}</para>
	///<para>継承元：{AllianceMissionCompletion}</para>
	///</remarks>
	public class AllianceMissionCompletionCraftEquipment : AllianceMissionCompletion, IRecordAccessor {
		///<summary>識別子を取得する</summary>
		public override AllianceMissionCompletionType Discriminator {
			get {
				return AllianceMissionCompletionType.CraftEquipment;
			}
		}
		///<summary><para>建物マスタID</para><para>nullならば任意の建物で評価する</para></summary>
		public int? MasterId {
			get;
			set;
		}
		#region Constructors
		public AllianceMissionCompletionCraftEquipment() {
		}
		/// <summary>
		/// Null is a valid argument and is stored as it is.
		/// </summary>
		public AllianceMissionCompletionCraftEquipment(int? masterId) {
			this.MasterId = masterId;
		}
		public AllianceMissionCompletionCraftEquipment(AllianceMissionCompletionCraftEquipment x) :
			this(x.MasterId) {
		}
		#endregion
		#region IRecordAccessor
		static AllianceMissionCompletionCraftEquipment() {
			TypeRepository.Register(typeof(AllianceMissionCompletionCraftEquipment),
				new MergedChildTypeInfo(typeof(AllianceMissionCompletionCraftEquipment), new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(int?), "master_id", 0),
				}, -1830656484, New, (int)AllianceMissionCompletionType.CraftEquipment));
		}
		static AllianceMissionCompletionCraftEquipment New() { return new AllianceMissionCompletionCraftEquipment(); }
		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.MasterId;
				default: break;
			}
			return null;
		}
		/// <summary>
		/// A null value clears MasterId through the int? cast; unknown indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.MasterId = (int?)value; break;
			}
		}
		#endregion
	}
}
