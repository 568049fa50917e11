/*
 * Carries a user id and an accept flag as one kind of alliance administration, tagged by a fixed
 * Discriminator. The static constructor registers both fields with TypeRepository as a child type,
 * with their names and positions, the _New factory and a per-subclass number. Get and Set read and
 * write by those same positions.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationApproveApplicants : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        /// <summary>
        /// Returns the same value for every instance, whatever UserId and Accept hold.
        /// </summary>
        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.ApproveApplicants; } }

        public int UserId { get; set; }

        /// <summary>
        /// A plain bool, so an unset instance reads as false, not as missing.
        /// </summary>
        public bool Accept { get; set; }

        #endregion

        #region Constructors

        public AllianceAdministrationApproveApplicants()
        {
            // Do nothing
        }

        public AllianceAdministrationApproveApplicants(int userId, bool accept)
        {
            UserId = userId;
            Accept = accept;
        }

        /// <summary>
        /// Copies both values. It throws NullReferenceException if x is null.
        /// </summary>
        public AllianceAdministrationApproveApplicants(AllianceAdministrationApproveApplicants x)
            :
            this(x.UserId, x.Accept)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationApproveApplicants()
        {
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationApproveApplicants),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationApproveApplicants),
                                                                     new[] {
                                                                         new RecordFieldInfo(typeof(int), "user_id", 0),
                                                                         new RecordFieldInfo(typeof(bool), "accept", 1),
                                                                     },
                                                                     -1875808624,
                                                                     _New,
                                                                     128,
                                                                     null));
        }

        static AllianceAdministrationApproveApplicants _New()
        {
            return new AllianceAdministrationApproveApplicants();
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
                    return Accept;
            }
            // Any position other than 0 or 1 returns null.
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
                    // Unboxing: a null value throws NullReferenceException rather than becoming
                    // false. A position outside 0 and 1 is silently ignored.
                    Accept = (bool)value;
                    break;
            }
        }

        #endregion
    }
}
