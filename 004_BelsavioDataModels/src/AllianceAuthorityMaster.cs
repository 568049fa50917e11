/*
 * Pairs a rank with an authority value as a standalone record, with no discriminator and no base
 * class. The static constructor registers both fields with their names and positions in
 * TypeRepository as a plain complex type with the _New factory. Get and Set use position 0 for the
 * rank and 1 for the authority.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAuthorityMaster : IRecordAccessor
    {
        #region Properties

        /// <summary>
        /// Any int is accepted. No range is checked.
        /// </summary>
        public int Rank { get; set; }

        public AllianceAuthorityType Authority { get; set; }

        #endregion

        #region Constructors

        public AllianceAuthorityMaster()
        {
            // Do nothing
        }

        public AllianceAuthorityMaster(int rank, AllianceAuthorityType authority)
        {
            Rank = rank;
            Authority = authority;
        }

        /// <summary>
        /// Copies both values. A null x throws NullReferenceException.
        /// </summary>
        public AllianceAuthorityMaster(AllianceAuthorityMaster x)
            :
            this(x.Rank, x.Authority)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAuthorityMaster()
        {
            // Registered as a complex type rather than a child type, so unlike the administration
            // classes no per-subclass number is passed. Positions must match Get and Set.
            var r0 = TypeRepository.Register(typeof(AllianceAuthorityMaster),
                                             new ComplexTypeInfo(typeof(AllianceAuthorityMaster),
                                                                 new[] {
                                                                     new RecordFieldInfo(typeof(int), "rank", 0),
                                                                     new RecordFieldInfo(typeof(AllianceAuthorityType), "authority", 1),
                                                                 },
                                                                 1168086913,
                                                                 _New,
                                                                 null));
        }

        static AllianceAuthorityMaster _New()
        {
            return new AllianceAuthorityMaster();
        }

        #endregion

        #region IRecordAccessor members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Rank;
                case 1:
                    // The enum is boxed, so the caller receives it typed as AllianceAuthorityType,
                    // not as a bare number.
                    return Authority;
            }
            // Positions other than 0 and 1 return null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Rank = (int)value;
                    break;
                case 1:
                    // A null value throws NullReferenceException, since the enum is not nullable.
                    Authority = (AllianceAuthorityType)value;
                    break;
            }
        }

        #endregion
    }
}
