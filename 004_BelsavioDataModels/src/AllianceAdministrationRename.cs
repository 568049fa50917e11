/*
 * Carries a name and a tag as one kind of alliance administration, tagged by a fixed
 * Discriminator. The static constructor registers both string fields with their names and
 * positions in TypeRepository as a child type, along with _New and a per-subclass number. Get and
 * Set address the name at position 0 and the tag at 1.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationRename : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.Rename; } }

        /// <summary>
        /// Stored as given. No length or content rule is applied here, and null is accepted.
        /// </summary>
        public string Name { get; set; }

        public string Tag { get; set; }

        #endregion

        #region Constructors

        public AllianceAdministrationRename()
        {
            // Do nothing
        }

        public AllianceAdministrationRename(string name, string tag)
        {
            Name = name;
            Tag = tag;
        }

        /// <summary>
        /// Copies both string references. Strings are immutable, so sharing them is harmless.
        /// </summary>
        public AllianceAdministrationRename(AllianceAdministrationRename x)
            :
            this(x.Name, x.Tag)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationRename()
        {
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationRename),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationRename),
                                                                     new[] {
                                                                         new RecordFieldInfo(typeof(string), "name", 0),
                                                                         new RecordFieldInfo(typeof(string), "tag", 1),
                                                                     },
                                                                     -1164647723,
                                                                     _New,
                                                                     4,
                                                                     null));
        }

        static AllianceAdministrationRename _New()
        {
            return new AllianceAdministrationRename();
        }

        #endregion

        #region IRecordAccessor members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Name;
                case 1:
                    return Tag;
            }
            // Any other position returns null, indistinguishable from a null Name or Tag.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Name = (string)value;
                    break;
                case 1:
                    // Null is accepted. A non-string throws InvalidCastException, and any position
                    // beyond 1 is ignored.
                    Tag = (string)value;
                    break;
            }
        }

        #endregion
    }
}
