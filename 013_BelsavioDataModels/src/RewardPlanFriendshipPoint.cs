/*
 * Describes a reward plan that grants a quantity. Its one stored field, quantity, is exposed by
 * index through the record accessor interfaces, so generic code can read and write it either as a
 * boxed object or as a Number. The static constructor registers the type and its field list before
 * first use. Index 0 in that registration is the same index the Get and Set switches use.
 */
namespace Belsavio.DataModels {
    #region <<Usings and Nullables>>
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    #endregion

    #region <<RewardPlanFriendshipPoint>>
    public class RewardPlanFriendshipPoint : global::Belsavio.DataModels.RewardPlan, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
	#region <<Properties>>
	/// <summary>
	/// The sort key is the quantity itself, so a plan granting 50 orders before one granting 120.
	/// </summary>
	public override long Order => Quantity;
        public override RewardPlanType Discriminator => RewardPlanType.FriendshipPoint;

	#endregion

	#region <<Constructors>>
	static RewardPlanFriendshipPoint() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(RewardPlanFriendshipPoint), new global::GeneratedCommon.Reflection.MergedChildTypeInfo (
                typeof(RewardPlanFriendshipPoint), 
                new [] { 
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(long), "quantity", 0, true),
                }, -2107434520, () => new RewardPlanFriendshipPoint(), 10, null));
		} 
		/// <summary>
		/// 初期値を設定せずにインスタンスを初期化する場合に利用できます。
		/// </summary>
		public RewardPlanFriendshipPoint() {
		}
		public RewardPlanFriendshipPoint(long quantity) {
			Quantity = quantity;
		}
	#endregion

	#region <<IRecordAccessor>>
		/// <summary>
		/// Indices other than 0 return null here and default from GetNumber, while both setters
		/// silently ignore them.
		/// </summary>
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch(index) {
			case 0: return Quantity;
				default: return null;
			}
		}
		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
			switch(index) {
				case 0: return Quantity;
				default: return default;
			}
		}
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch(index) {
			// The unboxing cast throws InvalidCastException unless value is exactly a boxed long;
			// a boxed int fails.
			case 0: Quantity = (long)value;
				break;
			}
		}
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
			switch(index) {
				case 0: Quantity = value;
					break;
			}
		}
	#endregion
    }
    #endregion
}
