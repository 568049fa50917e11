/*
 * Carries a single user id as one kind of alliance administration, tagged by a fixed
 * Discriminator. The static constructor registers that field at position 0 with TypeRepository as
 * a child type, along with _New and a per-subclass number. Get and Set serve only position 0.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationKickOut : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.KickOut; } }

        /// <summary>
        /// A plain int, so an unset instance holds 0.
        /// </summary>
        public int UserId { get; set; }

        #endregion

        #region Constructors

        public AllianceAdministrationKickOut()
        {
            // Do nothing
        }

        public AllianceAdministrationKickOut(int userId)
        {
            UserId = userId;
        }

        /// <summary>
        /// Copies the id. A null x throws NullReferenceException.
        /// </summary>
        public AllianceAdministrationKickOut(AllianceAdministrationKickOut x)
            :
            this(x.UserId)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationKickOut()
        {
            // Runs once, before first use of the class. Position 0 must match the only case in Get
            // and Set.
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationKickOut),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationKickOut),
                                                                     new[] {
                                                                         new RecordFieldInfo(typeof(int), "user_id", 0),
                                                                     },
                                                                     -1156049308,
                                                                     _New,
                                                                     2,
                                                                     null));
        }

        static AllianceAdministrationKickOut _New()
        {
            return new AllianceAdministrationKickOut();
        }

        #endregion

        #region IRecordAccessor members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return UserId;
            }
            // Any position except 0 returns null. Position 0 always returns a boxed int, never
            // null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // A null value throws NullReferenceException. A value boxed as another numeric
                    // type throws InvalidCastException.
                    UserId = (int)value;
                    break;
            }
        }

        #endregion
    }
}
