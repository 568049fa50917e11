/*
 * Describes a reward plan that unlocks a troops skin, storing a quantity and the skin's master id.
 * Both fields are exposed by index through the record accessor interfaces, as boxed objects or as
 * Number values. The static constructor registers the two fields at indices 0 and 1, and the
 * accessor switches use those same indices. The skin master is not stored: TroopsSkinMaster looks
 * it up by MasterId on every read, and SetRepository is how a repository is handed to the plan.
 */
namespace Belsavio.DataModels {
    #region <<Usings and Nullables>>
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    #endregion

    #region <<RewardPlanTroopsSkinUnlock>>
    public class RewardPlanTroopsSkinUnlock : global::Belsavio.DataModels.RewardPlan, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository> {
	#region <<Properties>>
	public int MasterId { get; set; }
	public TroopsSkinMaster TroopsSkinMaster => this.MasterRepository.GetTroopsSkin(MasterId);
        /// <summary>
        /// Plans are ordered by skin id, widened from int to long, and quantity plays no part in
        /// the ordering.
        /// </summary>
        public override long Order => MasterId;
        public override RewardPlanType Discriminator => RewardPlanType.TroopsSkinUnlock;

	#endregion

	#region <<Constructors>>
	static RewardPlanTroopsSkinUnlock() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(RewardPlanTroopsSkinUnlock), new global::GeneratedCommon.Reflection.MergedChildTypeInfo (
                typeof(RewardPlanTroopsSkinUnlock), 
                new [] { 
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(long), "quantity", 0, true),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "master_id", 1, true),
                }, 131884783, () => new RewardPlanTroopsSkinUnlock(), 15, null));
		} 
		/// <summary>
		/// 初期値を設定せずにインスタンスを初期化する場合に利用できます。
		/// </summary>
		public RewardPlanTroopsSkinUnlock() {
		}
		/// <summary>
		/// Sets Quantity, which is declared on RewardPlan, alongside the id used for the skin
		/// lookup.
		/// </summary>
		public RewardPlanTroopsSkinUnlock(long quantity, int masterId) {
			Quantity = quantity;
			MasterId = masterId;
		}
	#endregion

	#region <<IRecordAccessor>>
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch(index) {
			case 0: return Quantity;
			case 1: return MasterId;
				default: return null;
			}
		}
		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
			switch(index) {
				case 0: return Quantity;
				case 1: return MasterId;
				default: return default;
			}
		}
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch(index) {
			case 0: Quantity = (long)value;
				break;
			// Unboxing requires exactly a boxed int, so a boxed long passed at index 1 throws
			// InvalidCastException.
			case 1: MasterId = (int)value;
				break;
			}
		}
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
			switch(index) {
				case 0: Quantity = value;
					break;
				// Relies on an implicit conversion from Number to int, and indices beyond 1 are
				// ignored.
				case 1: MasterId = value;
					break;
			}
		}
	#endregion
    #region <<IDependent>>
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository) {
            _masters = repository;
        }
    #endregion
    }
    #endregion
}
