/*
 * Completion condition for AllianceMissionCompletionType.Collection, holding one optional
 * ResourceType registered as field 0 under resource_type. Get and Set read and write that single
 * nullable field, and the registration passes the New factory and the Collection discriminator to
 * TypeRepository.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary>
	///<para>アイテムが収集できたか</para>
	///<para>{プログラム以外で編集しない}</para>
	///</summary>
	///<remarks>
	///<para>RecordFlagsの種類：{EnableNull}, TypeFlagsの種類：{Stored}</para>
	///<para>継承元：{AllianceMissionCompletion}</para>
	///</remarks>
	public class AllianceMissionCompletionCollection : AllianceMissionCompletion, IRecordAccessor {
		///<summary>識別子を取得する</summary>
		public override AllianceMissionCompletionType Discriminator {
			get {
				return AllianceMissionCompletionType.Collection;
			}
		}
		/// <summary>
		/// Nullable, so a record can leave the resource type unset.
		/// </summary>
		public ResourceType? ResourceType {
			get;
			set;
		}
		#region Constructors
		public AllianceMissionCompletionCollection() {
		}
		public AllianceMissionCompletionCollection(ResourceType? resourceType) {
			this.ResourceType = resourceType;
		}
		public AllianceMissionCompletionCollection(AllianceMissionCompletionCollection x) :
			this(x.ResourceType) {
		}
		#endregion
		#region IRecordAccessor
		static AllianceMissionCompletionCollection() {
			TypeRepository.Register(typeof(AllianceMissionCompletionCollection),
				new MergedChildTypeInfo(typeof(AllianceMissionCompletionCollection), new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(ResourceType?), "resource_type", 0),
				}, -498054245, New, (int)AllianceMissionCompletionType.Collection));
		}
		static AllianceMissionCompletionCollection New() { return new AllianceMissionCompletionCollection(); }
		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.ResourceType;
				default: break;
			}
			return null;
		}
		/// <summary>
		/// Null at index 0 is accepted through the nullable cast, while an unrelated boxed type
		/// throws InvalidCastException; other indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.ResourceType = (ResourceType?)value; break;
			}
		}
		#endregion
	}
}
