/*
 * Completion condition for AllianceMissionCompletionType.BuildingPower, with no fields of its own.
 * Its summary speaks of a point threshold, but no threshold is held in this class. It registers
 * with TypeRepository as a merged child with an empty field list, its New factory and its
 * discriminator.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary>
	///<para>任意の施設による合計攻撃力が指定のポイント同時を満たしたか。</para>
	///<para>{プログラム以外で編集しない}</para>
	///</summary>
	///<remarks>
	///<para>RecordFlagsの種類：{EnableNull}, TypeFlagsの種類：{Stored}</para>
	///<para>継承元：{AllianceMissionCompletion}</para>
	///</remarks>
	public class AllianceMissionCompletionBuildingPower : AllianceMissionCompletion, IRecordAccessor {
		///<summary>識別子を取得する</summary>
		public override AllianceMissionCompletionType Discriminator {
			get {
				return AllianceMissionCompletionType.BuildingPower;
			}
		}
		#region Constructors
		public AllianceMissionCompletionBuildingPower() {
		}
		/// <summary>
		/// There are no fields to copy, so x is ignored.
		/// </summary>
		public AllianceMissionCompletionBuildingPower(AllianceMissionCompletionBuildingPower x) :
			this() {
		}
		#endregion
		#region IRecordAccessor
		static AllianceMissionCompletionBuildingPower() {
			TypeRepository.Register(typeof(AllianceMissionCompletionBuildingPower),
				new MergedChildTypeInfo(typeof(AllianceMissionCompletionBuildingPower), new RecordFieldInfo[] {
				}, -316252377, New, (int)AllianceMissionCompletionType.BuildingPower));
		}
		static AllianceMissionCompletionBuildingPower New() { return new AllianceMissionCompletionBuildingPower(); }
		/// <summary>
		/// Every index returns null, and Set below ignores all indices.
		/// </summary>
		object IRecordAccessor.Get(int index) {
			switch (index) {
				default: break;
			}
			return null;
		}
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
			}
		}
		#endregion
	}
}
