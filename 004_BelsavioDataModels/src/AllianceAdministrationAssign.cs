/*
 * Carries a user id and an optional assignment type as one kind of alliance administration, tagged
 * by a fixed Discriminator. The static constructor registers both fields with their names and
 * positions in TypeRepository as a child type, along with _New and a per-subclass number. Get and
 * Set use the same positions to move boxed values in and out.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationAssign : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.Assign; } }

        public int UserId { get; set; }

        /// <summary>
        /// Nullable, so null is a separate state from every enum value.
        /// </summary>
        public AllianceAssignmentType? AssignmentType { get; set; }

        #endregion

        #region Constructors

        public AllianceAdministrationAssign()
        {
            // Do nothing
        }

        public AllianceAdministrationAssign(int userId, AllianceAssignmentType? assignmentType)
        {
            UserId = userId;
            AssignmentType = assignmentType;
        }

        /// <summary>
        /// Copies both values, the nullable one included. A null x throws NullReferenceException.
        /// </summary>
        public AllianceAdministrationAssign(AllianceAdministrationAssign x)
            :
            this(x.UserId, x.AssignmentType)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationAssign()
        {
            // Runs once, before first use of the class. The field at position 1 is registered as
            // the nullable type, matching the cast in Set.
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationAssign),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationAssign),
                                                                     new[] {
                                                                         new RecordFieldInfo(typeof(int), "user_id", 0),
                                                                         new RecordFieldInfo(typeof(AllianceAssignmentType?), "assignment_type", 1),
                                                                     },
                                                                     788647475,
                                                                     _New,
                                                                     512,
                                                                     null));
        }

        static AllianceAdministrationAssign _New()
        {
            return new AllianceAdministrationAssign();
        }

        #endregion

        #region IRecordAccessor members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return UserId;
                case 1:
                    // Boxing a null AssignmentType yields null, so a Get caller cannot tell an
                    // unset type from an out-of-range position, which also returns null.
                    return AssignmentType;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    UserId = (int)value;
                    break;
                case 1:
                    // A null value sets AssignmentType to null. A value boxed as an unrelated
                    // type, such as a string, throws InvalidCastException.
                    AssignmentType = (AllianceAssignmentType?)value;
                    break;
            }
        }

        #endregion
    }
}
