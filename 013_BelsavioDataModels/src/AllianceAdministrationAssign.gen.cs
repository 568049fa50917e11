/*
 * Carries the administration action that sets or clears a vice-position for one alliance member,
 * identified by UserId, with the position held in the nullable AssignmentType. Its static
 * constructor registers the type with TypeRepository. The explicit accessor methods let generic
 * record code read and write fields 0 and 1, either as boxed objects or as Number values. On the
 * numeric path the nullable enum travels as a nullable int, so a null assignment survives both
 * directions.
 */
namespace Belsavio.DataModels {
    using GeneratedCommon;
    using GeneratedCommon.Reflection;

    /// <summary>
    /// Assign the vice-position to alliance member.
    /// </summary>
    public class AllianceAdministrationAssign : AllianceAdministration, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor {
        public override AllianceAdministrationType Discriminator => AllianceAdministrationType.Assign;

        /// <summary>
        /// The identification of alliance member.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Vice-leader classifications. If vice-leader is omitted, the vice-leader is cancelled.
        /// </summary>
        public AllianceAssignmentType? AssignmentType { get; set; }

        public AllianceAdministrationAssign() {
        }

        public AllianceAdministrationAssign(int userId, AllianceAssignmentType? assignmentType) {
            this.UserId = userId;
            this.AssignmentType = assignmentType;
        }

        static AllianceAdministrationAssign() {
            // The static constructor runs only when the class is first instantiated or one of its
            // static members is touched, and the field indices 0 and 1 declared here are the ones
            // every switch below dispatches on.
            TypeRepository.Register(typeof(AllianceAdministrationAssign), new MergedChildTypeInfo(typeof(AllianceAdministrationAssign), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "user_id", 0, true), new RecordFieldInfo(typeof(AllianceAssignmentType?), "assignment_type", 1, true)}, -1642686357, () => new AllianceAdministrationAssign(), 512, null));
        }

        object IRecordAccessor.Get(int index){
            switch (index) {
            case 0:
                return this.UserId;
            case 1:
                return this.AssignmentType;
            default:
                return null;
            }
        }

        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index){
            switch (index) {
            case 0:
                return this.UserId;
            case 1:
                // The enum is widened to int? first, so null stays null and a set value becomes
                // its underlying integer; for example, a member whose underlying value is 2 yields
                // a Number built from 2.
                return (int?)this.AssignmentType;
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
                // A null value clears the assignment; any other value must unbox to the nullable
                // enum, or the cast throws.
                this.AssignmentType = (AllianceAssignmentType?)value;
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
                // This reverses GetNumber: the Number becomes an int? and then the enum. C# does
                // not check that the integer names a defined member, so an unknown value is stored
                // as it is.
                this.AssignmentType = (AllianceAssignmentType?)(int?)value;
                break;
            default:
                break;
            }
        }
    }
}
