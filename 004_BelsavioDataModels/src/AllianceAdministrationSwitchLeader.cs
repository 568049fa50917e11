/*
 * Carries a single user id as one kind of alliance administration, tagged by a fixed
 * Discriminator. The static constructor registers that int field at position 0 with TypeRepository
 * as a child type, along with _New and a per-subclass number. Get and Set serve only position 0.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationSwitchLeader : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.SwitchLeader; } }

        /// <summary>
        /// A plain int, so a freshly made instance holds 0.
        /// </summary>
        public int UserId { get; set; }

        #endregion

        #region Constructors

        public AllianceAdministrationSwitchLeader()
        {
            // Do nothing
        }

        public AllianceAdministrationSwitchLeader(int userId)
        {
            UserId = userId;
        }

        /// <summary>
        /// Copies the id. A null x throws NullReferenceException.
        /// </summary>
        public AllianceAdministrationSwitchLeader(AllianceAdministrationSwitchLeader x)
            :
            this(x.UserId)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationSwitchLeader()
        {
            // Runs once, before first use of the class. Position 0 must match the only case in Get
            // and Set.
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationSwitchLeader),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationSwitchLeader),
                                                                     new[] {
                                                                         new RecordFieldInfo(typeof(int), "user_id", 0),
                                                                     },
                                                                     1011833494,
                                                                     _New,
                                                                     1024,
                                                                     null));
        }

        static AllianceAdministrationSwitchLeader _New()
        {
            return new AllianceAdministrationSwitchLeader();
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
            // Positions other than 0 return null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Unboxing: a null value throws NullReferenceException, and a long or other
                    // type throws InvalidCastException.
                    UserId = (int)value;
                    break;
            }
        }

        #endregion
    }
}
