/*
 * Carries a free-text description as one kind of alliance administration, tagged by a fixed
 * Discriminator. The static constructor registers the single field at position 0 with
 * TypeRepository as a child type, along with _New and a per-subclass number. Get and Set reach the
 * description only through that position.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationEditDescription : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.EditDescription; } }

        /// <summary>
        /// Stored as given, with no length or content check, and null is allowed.
        /// </summary>
        public string Description { get; set; }

        #endregion

        #region Constructors

        public AllianceAdministrationEditDescription()
        {
            // Do nothing
        }

        public AllianceAdministrationEditDescription(string description)
        {
            Description = description;
        }

        /// <summary>
        /// Copies the string reference, which is safe to share because strings are immutable.
        /// </summary>
        public AllianceAdministrationEditDescription(AllianceAdministrationEditDescription x)
            :
            this(x.Description)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationEditDescription()
        {
            // Runs once, before first use of the class. Position 0 must match the single case in
            // Get and Set.
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationEditDescription),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationEditDescription),
                                                                     new[] {
                                                                         new RecordFieldInfo(typeof(string), "description", 0),
                                                                     },
                                                                     100593631,
                                                                     _New,
                                                                     8,
                                                                     null));
        }

        static AllianceAdministrationEditDescription _New()
        {
            return new AllianceAdministrationEditDescription();
        }

        #endregion

        #region IRecordAccessor members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Description;
            }
            // Any position except 0 returns null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Null is accepted. A non-string throws InvalidCastException, and any position
                    // but 0 is ignored.
                    Description = (string)value;
                    break;
            }
        }

        #endregion
    }
}
