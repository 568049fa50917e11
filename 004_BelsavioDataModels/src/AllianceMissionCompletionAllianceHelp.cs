/*
 * Completion condition identified by AllianceMissionCompletionType.AllianceHelp, with no fields of
 * its own. Its static constructor registers it with TypeRepository as a merged child with an empty
 * field list, passing its New factory and its discriminator as an int.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary>
	///<para>アライアンスミッションで発生したヘルプが完了したか</para>
	///<para>{プログラム以外で編集しない}</para>
	///</summary>
	///<remarks>
	///<para>RecordFlagsの種類：{EnableNull}, TypeFlagsの種類：{Stored}</para>
	///<para>継承元：{AllianceMissionCompletion}</para>
	///</remarks>
	public class AllianceMissionCompletionAllianceHelp : AllianceMissionCompletion, IRecordAccessor {
		///<summary>識別子を取得する</summary>
		public override AllianceMissionCompletionType Discriminator {
			get {
				return AllianceMissionCompletionType.AllianceHelp;
			}
		}
		#region Constructors
		public AllianceMissionCompletionAllianceHelp() {
		}
		/// <summary>
		/// Copy constructor: the class has no fields, so x is not read.
		/// </summary>
		public AllianceMissionCompletionAllianceHelp(AllianceMissionCompletionAllianceHelp x) :
			this() {
		}
		#endregion
		#region IRecordAccessor
		static AllianceMissionCompletionAllianceHelp() {
			TypeRepository.Register(typeof(AllianceMissionCompletionAllianceHelp),
				new MergedChildTypeInfo(typeof(AllianceMissionCompletionAllianceHelp), new RecordFieldInfo[] {
				}, -286498394, New, (int)AllianceMissionCompletionType.AllianceHelp));
		}
		static AllianceMissionCompletionAllianceHelp New() { return new AllianceMissionCompletionAllianceHelp(); }
		/// <summary>
		/// There are no fields, so every index returns null and Set below ignores all indices.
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
