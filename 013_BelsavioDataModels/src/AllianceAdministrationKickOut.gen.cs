/*
 * Carries the administration action that removes a member from an alliance, identified only by
 * UserId. Its static constructor registers the type and its one integer field with TypeRepository.
 * Both accessor interfaces map index 0 to UserId, so the id can be read or written either as a
 * boxed int or as a Number.
 */
namespace Belsavio.DataModels {
    using GeneratedCommon;
    using GeneratedCommon.Reflection;

    /// <summary>
    /// Kick out alliance member.
    /// </summary>
    public class AllianceAdministrationKickOut : AllianceAdministration, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor {
        public override AllianceAdministrationType Discriminator => AllianceAdministrationType.KickOut;

        public int UserId { get; set; }

        public AllianceAdministrationKickOut() {
        }

        public AllianceAdministrationKickOut(int userId) {
            this.UserId = userId;
        }

        static AllianceAdministrationKickOut() {
            // The factory returns an instance whose UserId is 0 until a Set or SetNumber call at
            // index 0 changes it.
            TypeRepository.Register(typeof(AllianceAdministrationKickOut), new MergedChildTypeInfo(typeof(AllianceAdministrationKickOut), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "user_id", 0, true)}, -1457327547, () => new AllianceAdministrationKickOut(), 2, null));
        }

        object IRecordAccessor.Get(int index){
            switch (index) {
            case 0:
                return this.UserId;
            default:
                return null;
            }
        }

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
                // A null or non-int boxed value throws here, and any index other than 0 is
                // ignored.
                this.UserId = (int)value;
                break;
            default:
                break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value){
            switch (index) {
            case 0:
                // The Number is narrowed to int through Number's explicit conversion, so values
                // outside the int range behave as that conversion decides.
                this.UserId = (int)value;
                break;
            default:
                break;
            }
        }
    }
}
