/*
 * Holds two integers, Count and MaxCount, as a two-field record registered with TypeRepository.
 * Get and Set address them by indices 0 and 1, in the same order as the registration.
 */
using GeneratedCommon.Dependency;
using System;
using System.Linq;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary>
	///<para>アライアンスヘルプ情報</para>
	///<para>{プログラム以外で編集しない}</para>
	///</summary>
	///<remarks>
	///<para>RecordFlagsの種類：{Copyable}</para>
	///</remarks>
	public class AllianceHelpInfo : IRecordAccessor {
		public int Count { get; set; }
		public int MaxCount { get; set; }
		#region Constructors
		public AllianceHelpInfo() {
		}
		public AllianceHelpInfo(int count, int maxCount) {
			this.Count = count;
			this.MaxCount = maxCount;
		}
		public AllianceHelpInfo(AllianceHelpInfo x) :
			this(x.Count, x.MaxCount) {
		}
		#endregion
		#region IRecordAccessor
		static AllianceHelpInfo() {
			TypeRepository.Register(typeof(AllianceHelpInfo),
				new ComplexTypeInfo(typeof(AllianceHelpInfo), new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(int), "count", 0),
					new RecordFieldInfo(typeof(int), "max_count", 1),
				}, 1640028787, New));
		}
		static AllianceHelpInfo New() { return new AllianceHelpInfo(); }
		/// <summary>
		/// Returns the boxed int for index 0 or 1 and null for any other index.
		/// </summary>
		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.Count;
				case 1: return this.MaxCount;
				default: return null;
			}
		}
		/// <summary>
		/// Unknown indices are ignored; a null or non-int value at 0 or 1 throws during the
		/// unboxing cast.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.Count = (int)value; break;
				case 1: this.MaxCount = (int)value; break;
			}
		}
		#endregion
	}
}
