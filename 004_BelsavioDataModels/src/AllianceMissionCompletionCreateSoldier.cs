/*
 * Completion condition for AllianceMissionCompletionType.CreateSoldier, holding an int array of
 * points registered as field 0 under points. The value constructor turns any sequence into a new
 * array with ToArray, while Set stores the array reference it is given. So only instances built by
 * a constructor are detached from their source.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary>
	///<para>指定した数以上部隊が作られていたか</para>
	///<para>{プログラム以外で編集しない}</para>
	///</summary>
	///<remarks>
	///<para>RecordFlagsの種類：{EnableNull}, TypeFlagsの種類：{Stored}</para>
	///<para>継承元：{AllianceMissionCompletion}</para>
	///</remarks>
	public class AllianceMissionCompletionCreateSoldier : AllianceMissionCompletion, IRecordAccessor {
		///<summary>識別子を取得する</summary>
		public override AllianceMissionCompletionType Discriminator {
			get {
				return AllianceMissionCompletionType.CreateSoldier;
			}
		}
		public int[] Points {
			get;
			set;
		}
		#region Constructors
		public AllianceMissionCompletionCreateSoldier() {
		}
		/// <summary>
		/// A null sequence leaves Points null; otherwise a list holding 1, 2 and 3 becomes a new
		/// three-element array that later changes to the list do not affect.
		/// </summary>
		public AllianceMissionCompletionCreateSoldier(IEnumerable<int> points) {
			if (points != null)
				this.Points = points.ToArray();
		}
		/// <summary>
		/// Copy constructor: it goes through ToArray, so the copy gets its own array instead of
		/// sharing x.Points.
		/// </summary>
		public AllianceMissionCompletionCreateSoldier(AllianceMissionCompletionCreateSoldier x) :
			this(x.Points) {
		}
		#endregion
		#region IRecordAccessor
		static AllianceMissionCompletionCreateSoldier() {
			TypeRepository.Register(typeof(AllianceMissionCompletionCreateSoldier),
				new MergedChildTypeInfo(typeof(AllianceMissionCompletionCreateSoldier), new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(int[]), "points", 0),
				}, -546063348, New, (int)AllianceMissionCompletionType.CreateSoldier));
		}
		static AllianceMissionCompletionCreateSoldier New() { return new AllianceMissionCompletionCreateSoldier(); }
		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.Points;
				default: break;
			}
			return null;
		}
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.Points = (int[])value; break;
			}
		}
		#endregion
	}
}
