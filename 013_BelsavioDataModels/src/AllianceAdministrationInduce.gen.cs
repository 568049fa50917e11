/*
 * Carries the administration action that invites a user into an alliance, with the target UserId
 * and an invitation message. Its static constructor registers it with TypeRepository, giving
 * user_id index 0 and inducement_message index 1. Both fields travel through IRecordAccessor, but
 * only the integer id has a Number form, so the two accessor interfaces cover different subsets of
 * the same indices.
 */
namespace Belsavio.DataModels {
    using GeneratedCommon;
    using GeneratedCommon.Reflection;

    /// <summary>
    /// Invite guest to alliance member.
    /// </summary>
    public class AllianceAdministrationInduce : AllianceAdministration, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor {
        public override AllianceAdministrationType Discriminator => AllianceAdministrationType.Induce;

        /// <summary>
        /// The identification of join in alliance.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Invitation message.
        /// </summary>
        public string InducementMessage { get; set; }

        public AllianceAdministrationInduce() {
        }

        public AllianceAdministrationInduce(int userId, string inducementMessage) {
            this.UserId = userId;
            this.InducementMessage = inducementMessage;
        }

        static AllianceAdministrationInduce() {
            // The last argument is true for user_id and false for inducement_message, which
            // matches the one field the Number accessors handle.
            TypeRepository.Register(typeof(AllianceAdministrationInduce), new MergedChildTypeInfo(typeof(AllianceAdministrationInduce), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "user_id", 0, true), new RecordFieldInfo(typeof(string), "inducement_message", 1, false)}, 1172861037, () => new AllianceAdministrationInduce(), 256, null));
        }

        object IRecordAccessor.Get(int index){
            switch (index) {
            case 0:
                return this.UserId;
            case 1:
                return this.InducementMessage;
            default:
                return null;
            }
        }

        /// <summary>
        /// Index 1 holds the message string, so it falls to the default case and yields a default
        /// Number instead of failing; on the numeric path only index 0 carries data.
        /// </summary>
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index){
            switch (index) {
            case 0:
                return this.UserId;
            default:
                return default(GeneratedCommon.Serialization.Number);
            }
        }

        void IRecordAccessor.Set(int index, object value){
            switch (index) {
            case 0:
                // Unboxing to int throws on null or on a boxed non-int, whereas the message at
                // index 1 accepts null.
                this.UserId = (int)value;
                break;
            case 1:
                this.InducementMessage = (string)value;
                break;
            default:
                break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value){
            switch (index) {
            case 0:
                // A numeric write to index 1 is ignored, leaving the message unchanged.
                this.UserId = (int)value;
                break;
            default:
                break;
            }
        }
    }
}
