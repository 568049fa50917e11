/*
 * Carries a user id and a message as one kind of alliance administration, tagged by a fixed
 * Discriminator. The static constructor registers both fields with their names and positions in
 * TypeRepository as a child type, along with _New and a per-subclass number. Get and Set use the
 * same positions, 0 for the id and 1 for the message.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationInduce : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.Induce; } }

        public int UserId { get; set; }

        /// <summary>
        /// Any string, including null or empty, is kept as is.
        /// </summary>
        public string InducementMessage { get; set; }

        #endregion

        #region Constructors

        public AllianceAdministrationInduce()
        {
            // Do nothing
        }

        public AllianceAdministrationInduce(int userId, string inducementMessage)
        {
            UserId = userId;
            InducementMessage = inducementMessage;
        }

        /// <summary>
        /// Copies the id and the message reference. A null x throws NullReferenceException.
        /// </summary>
        public AllianceAdministrationInduce(AllianceAdministrationInduce x)
            :
            this(x.UserId, x.InducementMessage)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationInduce()
        {
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationInduce),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationInduce),
                                                                     new[] {
                                                                         new RecordFieldInfo(typeof(int), "user_id", 0),
                                                                         new RecordFieldInfo(typeof(string), "inducement_message", 1),
                                                                     },
                                                                     1605760786,
                                                                     _New,
                                                                     256,
                                                                     null));
        }

        static AllianceAdministrationInduce _New()
        {
            return new AllianceAdministrationInduce();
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
                    return InducementMessage;
            }
            // Any position other than 0 or 1 returns null. A null message at position 1 looks the
            // same.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Unboxing to int: a null value throws NullReferenceException.
                    UserId = (int)value;
                    break;
                case 1:
                    InducementMessage = (string)value;
                    break;
            }
        }

        #endregion
    }
}
