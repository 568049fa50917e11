/*
 * Carries a request for help against a field boss: the field detail, a combo bonus and the
 * requesting user's outline, registered as record fields 0–2 for the record accessor. Derived
 * properties combine these with injected repositories. IsSelfRequest compares against the current
 * user from SyncRepository, and IsTooFarToMarch asks MasterRepository's operation settings about
 * the boss distance. Both repositories are passed on to FieldDetail and UserOutline, so they must
 * be set after those fields are filled.
 */
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// フィールドボスヘルプ情報
    /// </summary>
    public class FieldBossHelp : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// フィールドボス情報
        /// </summary>
        public FieldDetailFieldBoss FieldBoss => (FieldDetailFieldBoss)this.FieldDetail;

        /// <summary>
        /// 自分のリクエストか
        /// </summary>
        public bool IsSelfRequest => _inventories.User.Item.Id == this.UserOutline.Id;

        /// <summary>
        /// 遠すぎて駐屯出来ない
        /// </summary>
        public bool IsTooFarToMarch => _masters.Operation.IsTooFarToMarch(this.FieldBoss.Distance);

        internal FieldDetail FieldDetail { get; set; }
        /// <summary>
        /// コンボボーナス
        /// </summary>
        public FieldBossComboBonus ComboBonus { get; set; }
        public UserOutline UserOutline { get; set; }

        public FieldBossHelp() { }

        /// <summary>
        /// Null arguments leave their properties null; the others are passed through DeepClone.
        /// </summary>
        public FieldBossHelp(FieldDetail fieldDetail, FieldBossComboBonus comboBonus, UserOutline userOutline)
        {
            if (fieldDetail != null) this.FieldDetail = fieldDetail.DeepClone();
            if (comboBonus != null) ComboBonus = comboBonus.DeepClone();
            if (userOutline != null) this.UserOutline = userOutline.DeepClone();
        }
        public FieldBossHelp(FieldBossHelp x) :
            this(x.FieldDetail, x.ComboBonus, x.UserOutline)
        { }

        static FieldBossHelp()
        {
            TypeRepository.Register(typeof(FieldBossHelp), new ComplexTypeInfo(typeof(FieldBossHelp), new[]{new RecordFieldInfo(typeof(FieldDetail),	"field_detail", 0)	, new RecordFieldInfo(typeof(FieldBossComboBonus),	"combo_bonus", 1)	, new RecordFieldInfo(typeof(UserOutline),	"user_outline", 2)	}
, 1895022890, New, null));
        }
        private static FieldBossHelp New()
        {
            return new FieldBossHelp();
        }

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            // Indexes outside 0–2 return null.
            switch (index)
            {
                case 0:
                    return this.FieldDetail;
                case 1:
                    return ComboBonus;
                case 2:
                    return this.UserOutline;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Unknown indexes are ignored; values of the wrong type throw InvalidCastException.
            switch (index)
            {
                case 0:
                    this.FieldDetail = (FieldDetail)value;
                    break;
                case 1:
                    ComboBonus = (FieldBossComboBonus)value;
                    break;
                case 2:
                    this.UserOutline = (UserOutline)value;
                    break;
            }
        }

        #endregion
        #region IDependent<MasterRepository>

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only FieldDetail and UserOutline are passed the repository here; ComboBonus is not.
            if (this.FieldDetail != null) this.FieldDetail.SetRepository(repository);
            if (this.UserOutline != null) this.UserOutline.SetRepository(repository);
        }

        #endregion
        #region IDependent<SyncRepository>

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.FieldDetail != null) this.FieldDetail.SetRepository(repository);
            if (this.UserOutline != null) this.UserOutline.SetRepository(repository);
        }

        #endregion
    }
}
