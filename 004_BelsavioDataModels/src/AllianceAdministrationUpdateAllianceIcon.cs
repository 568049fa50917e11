/*
 * Carries an icon id as one kind of alliance administration, tagged by a fixed Discriminator. The
 * static constructor registers that int field at position 0 with TypeRepository as a child type,
 * along with _New and a per-subclass number. Get and Set move the id only through position 0.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationUpdateAllianceIcon : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.UpdateAllianceIcon; } }

        /// <summary>
        /// Any int is accepted, and nothing here checks that it names an existing icon.
        /// </summary>
        public int IconId { get; set; }

        #endregion

        #region Constructors

        public AllianceAdministrationUpdateAllianceIcon()
        {
            // Do nothing
        }

        public AllianceAdministrationUpdateAllianceIcon(int iconId)
        {
            IconId = iconId;
        }

        /// <summary>
        /// Copies the id. A null x throws NullReferenceException.
        /// </summary>
        public AllianceAdministrationUpdateAllianceIcon(AllianceAdministrationUpdateAllianceIcon x)
            :
            this(x.IconId)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationUpdateAllianceIcon()
        {
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationUpdateAllianceIcon),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationUpdateAllianceIcon),
                                                                     new[] {
                                                                         new RecordFieldInfo(typeof(int), "icon_id", 0),
                                                                     },
                                                                     1445645775,
                                                                     _New,
                                                                     32,
                                                                     null));
        }

        static AllianceAdministrationUpdateAllianceIcon _New()
        {
            return new AllianceAdministrationUpdateAllianceIcon();
        }

        #endregion

        #region IRecordAccessor members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return IconId;
            }
            // Any position except 0 returns null. Position 0 always yields a boxed int.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // A null value throws NullReferenceException instead of storing 0.
                    IconId = (int)value;
                    break;
            }
        }

        #endregion
    }
}
