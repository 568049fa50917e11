using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    /// <summary>
    /// Field boss help.
    /// </summary>
    public class FieldBossHelp : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository> {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        /// <summary>
        /// Indicate that the record in this instance is FieldBoss.
        /// </summary>
        public bool IsValid => FieldDetail?.Discriminator == FieldDetailType.FieldBoss;

        /// <summary>
        /// A record for Field Boss.
        /// This instance can also access the member of the FieldDetail
        /// without typecast effort.
        /// </summary>
        public FieldDetailFieldBoss FieldBoss => (FieldDetailFieldBoss)FieldDetail;

        /// <summary>
        /// Indicate that the request was created by oneself.
        /// </summary>
        public bool IsSelfRequest => _inventories.User.Item.Id == UserOutline.Id;
        /// <summary>
        /// Indicate that BattleMarch would be "TooFarToMarch" if Marching.
        /// </summary>
        public bool IsTooFarToMarch => _masters.Operation.IsTooFarToMarch(FieldBoss.Distance);

        /// <summary>
        /// Field.
        /// A Field Boss help is a FieldBoss instance.
        /// </summary>
        internal FieldDetail FieldDetail { get; set; }

        /// <summary>
        /// Score bonus at battle timing.
        /// </summary>
        public FieldBossComboBonus ComboBonus { get; set; }
        /// <summary>
        /// Request user profile.
        /// </summary>
        public UserOutline UserOutline { get; set; }

        public FieldBossHelp() {
        }

        public FieldBossHelp(FieldDetail fieldDetail, FieldBossComboBonus comboBonus, UserOutline userOutline) {
            FieldDetail = fieldDetail;
            ComboBonus = comboBonus;
            UserOutline = userOutline;
        }

        static FieldBossHelp() {
            var fields = new[] {
                new RecordFieldInfo(typeof(FieldDetail), "field_detail", 0, false),
                new RecordFieldInfo(typeof(FieldBossComboBonus), "combo_bonus", 1, false),
                new RecordFieldInfo(typeof(UserOutline), "user_outline", 2, false),
            };
            TypeRepository.Register(typeof(FieldBossHelp),
                new ComplexTypeInfo(typeof(FieldBossHelp), fields, -1413821831, () => new FieldBossHelp(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return FieldDetail;
                case 1: return ComboBonus;
                case 2: return UserOutline;
                default: return null;
            }
        }

        /// <summary>
        /// No field is numeric, so every index gives the default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0: FieldDetail = (FieldDetail)value; break;
                case 1: ComboBonus = (FieldBossComboBonus)value; break;
                case 2: UserOutline = (UserOutline)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
        }

        /// <summary>
        /// Passes the repository to the nested detail and user records. ComboBonus gets none.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            _inventories = repository;
            if (FieldDetail != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(FieldDetail, repository);
            if (UserOutline != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
        }

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Same propagation as for the sync repository, so nested records can resolve master data.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            if (FieldDetail != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(FieldDetail, repository);
            if (UserOutline != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
        }
    }
}
