/*
 * Carries an optional memorial title id as one kind of alliance administration, tagged by a fixed
 * Discriminator. The static constructor registers that one nullable field at position 0 with
 * TypeRepository as a child type, along with _New and a per-subclass number. Get and Set move it
 * by that position.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationChangeMemorialTitle : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.ChangeMemorialTitle; } }

        /// <summary>
        /// Nullable, so null is kept apart from every id, including 0.
        /// </summary>
        public int? MemorialTitleId { get; set; }

        #endregion

        #region Constructors

        public AllianceAdministrationChangeMemorialTitle()
        {
            // Do nothing
        }

        public AllianceAdministrationChangeMemorialTitle(int? memorialTitleId)
        {
            // Null passes through unchanged.
            MemorialTitleId = memorialTitleId;
        }

        public AllianceAdministrationChangeMemorialTitle(AllianceAdministrationChangeMemorialTitle x)
            :
            this(x.MemorialTitleId)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationChangeMemorialTitle()
        {
            // Registered as int?, matching the nullable property and the cast in Set.
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationChangeMemorialTitle),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationChangeMemorialTitle),
                                                                     new[] {
                                                                         new RecordFieldInfo(typeof(int?), "memorial_title_id", 0),
                                                                     },
                                                                     -289315609,
                                                                     _New,
                                                                     16,
                                                                     null));
        }

        static AllianceAdministrationChangeMemorialTitle _New()
        {
            return new AllianceAdministrationChangeMemorialTitle();
        }

        #endregion

        #region IRecordAccessor members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    // A null id boxes to null, so the result looks the same as for an unknown
                    // position.
                    return MemorialTitleId;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Null sets the id to null. A value boxed as another type, such as a long,
                    // throws InvalidCastException.
                    MemorialTitleId = (int?)value;
                    break;
            }
        }

        #endregion
    }
}
