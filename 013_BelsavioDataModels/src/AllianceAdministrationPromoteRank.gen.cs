/*
 * Carries the administration action that promotes an alliance member, holding the member's UserId
 * and the target Rank as two integers. The static constructor registers both fields with
 * TypeRepository at indices 0 and 1. Both fields are exposed through the boxed and the Number
 * accessors alike, so every index this type knows can be read and written on either path. Nothing
 * here checks Rank against any range, so whatever integer arrives is stored.
 */
namespace Belsavio.DataModels {
    using GeneratedCommon;
    using GeneratedCommon.Reflection;

    /// <summary>
    /// The promotion in alliance.
    /// </summary>
    public class AllianceAdministrationPromoteRank : AllianceAdministration, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor {
        public override AllianceAdministrationType Discriminator => AllianceAdministrationType.PromoteRank;

        /// <summary>
        /// The identification of alliance member to be promoted.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Posthumous title values in promotion levels.
        /// </summary>
        public int Rank { get; set; }

        public AllianceAdministrationPromoteRank() {
        }

        public AllianceAdministrationPromoteRank(int userId, int rank) {
            this.UserId = userId;
            this.Rank = rank;
        }

        static AllianceAdministrationPromoteRank() {
            // Index 0 is user_id and index 1 is rank, both in this table and in every switch
            // below; swapping them in only one place would silently write the rank into UserId.
            TypeRepository.Register(typeof(AllianceAdministrationPromoteRank), new MergedChildTypeInfo(typeof(AllianceAdministrationPromoteRank), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "user_id", 0, true), new RecordFieldInfo(typeof(int), "rank", 1, true)}, 437147089, () => new AllianceAdministrationPromoteRank(), 1, null));
        }

        object IRecordAccessor.Get(int index){
            switch (index) {
            case 0:
                return this.UserId;
            case 1:
                return this.Rank;
            default:
                return null;
            }
        }

        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index){
            switch (index) {
            case 0:
                return this.UserId;
            case 1:
                // For example, a Rank of 3 is returned as a Number built from 3, and an index of 2
                // yields the default Number.
                return this.Rank;
            default:
                return default(GeneratedCommon.Serialization.Number);
            }
        }

        void IRecordAccessor.Set(int index, object value){
            switch (index) {
            case 0:
                this.UserId = (int)value;
                break;
            case 1:
                // Unboxing needs an exactly boxed int, so a boxed long or short throws
                // InvalidCastException.
                this.Rank = (int)value;
                break;
            default:
                break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value){
            switch (index) {
            case 0:
                this.UserId = (int)value;
                break;
            case 1:
                // Both indices use the same explicit int conversion, so for in-range numbers the
                // numeric and boxed paths store identical values.
                this.Rank = (int)value;
                break;
            default:
                break;
            }
        }
    }
}
