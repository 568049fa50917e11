/*
 * Carries a user id and a rank as one kind of alliance administration, tagged by a fixed
 * Discriminator. The static constructor registers both int fields with their names and positions
 * in TypeRepository as a child type, along with _New and a per-subclass number. Get and Set
 * address the id at position 0 and the rank at 1.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationPromoteRank : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.PromoteRank; } }

        public int UserId { get; set; }

        /// <summary>
        /// Any int is accepted, including 0 and negatives. No range is checked here.
        /// </summary>
        public int Rank { get; set; }

        #endregion

        #region Constructors

        public AllianceAdministrationPromoteRank()
        {
            // Do nothing
        }

        public AllianceAdministrationPromoteRank(int userId, int rank)
        {
            UserId = userId;
            Rank = rank;
        }

        /// <summary>
        /// Copies both ints. A null x throws NullReferenceException.
        /// </summary>
        public AllianceAdministrationPromoteRank(AllianceAdministrationPromoteRank x)
            :
            this(x.UserId, x.Rank)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationPromoteRank()
        {
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationPromoteRank),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationPromoteRank),
                                                                     new[] {
                                                                         new RecordFieldInfo(typeof(int), "user_id", 0),
                                                                         new RecordFieldInfo(typeof(int), "rank", 1),
                                                                     },
                                                                     1584646904,
                                                                     _New,
                                                                     1,
                                                                     null));
        }

        static AllianceAdministrationPromoteRank _New()
        {
            return new AllianceAdministrationPromoteRank();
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
                    return Rank;
            }
            // Positions other than 0 and 1 give null. Both valid positions always give a boxed
            // int.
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
                    // Both fields are int, so a null value at either position throws
                    // NullReferenceException.
                    Rank = (int)value;
                    break;
            }
        }

        #endregion
    }
}
