/*
 * Completion condition for AllianceMissionCompletionType.DefeatFieldBoss with four fields: an
 * optional grade, an optional awakening flag, field boss ids and points. The registration lists
 * them at indices 0–3, and Get and Set use the same numbering. The value constructor turns each
 * non-null sequence into a new array, whereas Set stores array references directly.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary>
	///<para>指定したフィールドボスを指定したグレード以上撃破したか</para>
	///<para>{プログラム以外で編集しない}</para>
	///</summary>
	///<remarks>
	///<para>RecordFlagsの種類：{EnableNull}, TypeFlagsの種類：{Stored}</para>
	///<para>継承元：{AllianceMissionCompletion}</para>
	///</remarks>
	public class AllianceMissionCompletionDefeatFieldBoss : AllianceMissionCompletion, IRecordAccessor {
		///<summary>識別子を取得する</summary>
		public override AllianceMissionCompletionType Discriminator {
			get {
				return AllianceMissionCompletionType.DefeatFieldBoss;
			}
		}
		///<summary><para>フィールドボスのグレード</para></summary>
		public int? Grade {
			get;
			set;
		}
		///<summary><para>覚醒状態かどうか</para></summary>
		public bool? IsAwakening {
			get;
			set;
		}
		///<summary><para>フィールドボスのマスタID</para></summary>
		public int[] FieldBossObjectIds {
			get;
			set;
		}
		///<summary><para>発生したポイント</para></summary>
		public int[] Points {
			get;
			set;
		}
		#region Constructors
		public AllianceMissionCompletionDefeatFieldBoss() {
		}
		/// <summary>
		/// Either sequence may be null; passing null for points leaves Points null, while
		/// fieldBossObjectIds holding 10 and 20 becomes a new two-element array.
		/// </summary>
		public AllianceMissionCompletionDefeatFieldBoss(int? grade, bool? isAwakening, IEnumerable<int> fieldBossObjectIds, IEnumerable<int> points) {
			this.Grade = grade;
			this.IsAwakening = isAwakening;
			if (fieldBossObjectIds != null)
				this.FieldBossObjectIds = fieldBossObjectIds.ToArray();
			if (points != null)
				this.Points = points.ToArray();
		}
		public AllianceMissionCompletionDefeatFieldBoss(AllianceMissionCompletionDefeatFieldBoss x) :
			this(x.Grade, x.IsAwakening, x.FieldBossObjectIds, x.Points) {
		}
		#endregion
		#region IRecordAccessor
		static AllianceMissionCompletionDefeatFieldBoss() {
			TypeRepository.Register(typeof(AllianceMissionCompletionDefeatFieldBoss),
				new MergedChildTypeInfo(typeof(AllianceMissionCompletionDefeatFieldBoss), new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(int?), "grade", 0),
					new RecordFieldInfo(typeof(bool?), "is_awakening", 1),
					new RecordFieldInfo(typeof(int[]), "field_boss_master_ids", 2),
					new RecordFieldInfo(typeof(int[]), "points", 3),
				}, 2133842693, New, (int)AllianceMissionCompletionType.DefeatFieldBoss));
		}
		static AllianceMissionCompletionDefeatFieldBoss New() { return new AllianceMissionCompletionDefeatFieldBoss(); }
		/// <summary>
		/// A null result can mean either an unset field or any index outside 0–3.
		/// </summary>
		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.Grade;
				case 1: return this.IsAwakening;
				case 2: return this.FieldBossObjectIds;
				case 3: return this.Points;
				default: return null;
			}
		}
		/// <summary>
		/// The nullable casts at 0 and 1 accept null, the array casts at 2 and 3 accept null or an
		/// int[], and any other type throws InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.Grade = (int?)value; break;
				case 1: this.IsAwakening = (bool?)value; break;
				case 2: this.FieldBossObjectIds = (int[])value; break;
				case 3: this.Points = (int[])value; break;
			}
		}
		#endregion
	}
}
