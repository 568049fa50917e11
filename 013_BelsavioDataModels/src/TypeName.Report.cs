/*
 * Describes the OpponentValiantSealed report as a Report subclass and registers its fourteen-field
 * record layout with TypeRepository as a merged child type carrying discriminator 9. Indices 0 to
 * 9 hold ReportId through IsReplied, and indices 10 to 13 hold DarkCrystalQuantity, UserOutline,
 * NpcUser and ValiantOutline; the registered fields, Get and Set must all keep this numbering. The
 * number accessor serves only the six fields flagged true in the layout. Each SetRepository method
 * stores its repository and passes it to the linked objects that are non-null.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    public class ReportOpponentValiantSealed : Report, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        #region プロパティ
        /// <summary>
        /// Returns a fixed ReportType regardless of the data, so every instance of this class
        /// reports itself as OpponentValiantSealed.
        /// </summary>
        public override ReportType Discriminator
        {
            get => ReportType.OpponentValiantSealed;
        }
        public Int32 DarkCrystalQuantity { get; set; }
        public UserOutline UserOutline { get; set; }
        public NpcUser NpcUser { get; set; }
        /// <summary>
        /// Although ValiantOutline is internal, it is still written and read through the record
        /// accessor at index 13, so the layout includes it like the public properties.
        /// </summary>
        internal ValiantOutline ValiantOutline { get; set; }
        #endregion

        #region コンストラクタ (constructors)
        /// <summary>
        /// 引数を持たない構築子
        /// </summary>
        public ReportOpponentValiantSealed()
        {
        }
        /// <summary>
        /// 引数を持つ構築子
        /// </summary>
        public ReportOpponentValiantSealed(ReportId reportId, Int32 userId, String title, String subTitle, String body, Int32? bannerId, DateTimeOffset date, Boolean? isRead, Boolean? isProtected, Boolean? isReplied, Int32 darkCrystalQuantity, UserOutline userOutline, NpcUser npcUser, ValiantOutline valiantOutline)
        {
            // Assigns every record field in index order, 0 through 13. The parameterless
            // constructor instead leaves them all at their defaults for the registry factory to
            // fill through Set.
            this.ReportId = reportId;
            this.UserId = userId;
            this.Title = title;
            this.SubTitle = subTitle;
            this.Body = body;
            this.BannerId = bannerId;
            this.Date = date;
            this.IsRead = isRead;
            this.IsProtected = isProtected;
            this.IsReplied = isReplied;
            this.DarkCrystalQuantity = darkCrystalQuantity;
            this.UserOutline = userOutline;
            this.NpcUser = npcUser;
            this.ValiantOutline = valiantOutline;
        }
        /// <summary>
        /// 型情報の登録
        /// </summary>
        static ReportOpponentValiantSealed()
        {
            var fields = new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(ReportId), "report_id", 0, false),
                new RecordFieldInfo(typeof(Int32), "user_id", 1, true),
                new RecordFieldInfo(typeof(String), "title", 2, false),
                new RecordFieldInfo(typeof(String), "sub_title", 3, false),
                new RecordFieldInfo(typeof(String), "body", 4, false),
                new RecordFieldInfo(typeof(Int32?), "banner_id", 5, true),
                new RecordFieldInfo(typeof(DateTimeOffset), "date", 6, false),
                new RecordFieldInfo(typeof(Boolean?), "is_read", 7, true),
                new RecordFieldInfo(typeof(Boolean?), "is_protected", 8, true),
                new RecordFieldInfo(typeof(Boolean?), "is_replied", 9, true),
                new RecordFieldInfo(typeof(Int32), "dark_crystal_quantity", 10, true),
                new RecordFieldInfo(typeof(UserOutline), "user_outline", 11, false),
                new RecordFieldInfo(typeof(NpcUser), "npc_user", 12, false),
                new RecordFieldInfo(typeof(ValiantOutline), "valiant_outline", 13, false),
            };
            // The discriminator is passed as a nullable Int32 together with the fields and a
            // factory that relies on the parameterless constructor.
            Int32? discriminator = 9;
            TypeRepository.Register(typeof(ReportOpponentValiantSealed), new MergedChildTypeInfo(typeof(ReportOpponentValiantSealed), fields, -772438204, () => new ReportOpponentValiantSealed(), discriminator, null));
        }
        #endregion

        #region IRecordAccessor 実装
        /// <summary>
        /// Each case returns its property boxed. Nullable fields such as BannerId box to null when
        /// they hold no value, which is the same result an unknown index gives.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.ReportId;
                case 1: return this.UserId;
                case 2: return this.Title;
                case 3: return this.SubTitle;
                case 4: return this.Body;
                case 5: return this.BannerId;
                case 6: return this.Date;
                case 7: return this.IsRead;
                case 8: return this.IsProtected;
                case 9: return this.IsReplied;
                case 10: return this.DarkCrystalQuantity;
                case 11: return this.UserOutline;
                case 12: return this.NpcUser;
                case 13: return this.ValiantOutline;
                default: return null;
            }
        }
        /// <summary>
        /// Each cast must match the declared field type. A null value throws for the UserId, Date
        /// and DarkCrystalQuantity cases, while the Int32?, Boolean? and String cases accept it.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.ReportId = (ReportId)value; break;
                case 1: this.UserId = (Int32)value; break;
                case 2: this.Title = (String)value; break;
                case 3: this.SubTitle = (String)value; break;
                case 4: this.Body = (String)value; break;
                case 5: this.BannerId = (Int32?)value; break;
                case 6: this.Date = (DateTimeOffset)value; break;
                case 7: this.IsRead = (Boolean?)value; break;
                case 8: this.IsProtected = (Boolean?)value; break;
                case 9: this.IsReplied = (Boolean?)value; break;
                case 10: this.DarkCrystalQuantity = (Int32)value; break;
                case 11: this.UserOutline = (UserOutline)value; break;
                case 12: this.NpcUser = (NpcUser)value; break;
                case 13: this.ValiantOutline = (ValiantOutline)value; break;
            }
        }
        #endregion // IRecordAccessor 実装

        #region IRecordNumberAccessor 実装
        /// <summary>
        /// Cases 1, 5, 7, 8, 9 and 10 are exactly the fields registered with the flag true, while
        /// text, date and object fields fall to default(Number). For example, GetNumber(10) on a
        /// report with DarkCrystalQuantity 250 returns (Number)250, and GetNumber(6) for Date
        /// returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1: return (Number)this.UserId;
                case 5: return (Number)this.BannerId;
                case 7: return (Number)this.IsRead;
                case 8: return (Number)this.IsProtected;
                case 9: return (Number)this.IsReplied;
                case 10: return (Number)this.DarkCrystalQuantity;
                default: return default(Number);
            }
        }
        /// <summary>
        /// Any index outside those six, including 6 for Date, is ignored, so numeric writes never
        /// touch text, date or object fields.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1: this.UserId = (Int32)value; break;
                case 5: this.BannerId = (Int32?)value; break;
                case 7: this.IsRead = (Boolean?)value; break;
                case 8: this.IsProtected = (Boolean?)value; break;
                case 9: this.IsReplied = (Boolean?)value; break;
                case 10: this.DarkCrystalQuantity = (Int32)value; break;
            }
        }
        #endregion // IRecordNumberAccessor 実装

        #region IDependent 実装
        /// <summary>
        /// The repository is stored first and then forwarded to UserOutline and ValiantOutline when
        /// they are non-null. NpcUser is not handed this repository here.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.UserOutline != null)
                DependentExtensions.SetRepository<SyncRepository>(this.UserOutline, repository);
            if (this.ValiantOutline != null)
                DependentExtensions.SetRepository<SyncRepository>(this.ValiantOutline, repository);
        }
        /// <summary>
        /// Stores the master repository and forwards it to each of the three linked objects that is
        /// non-null, NpcUser included.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (this.UserOutline != null)
                DependentExtensions.SetRepository<MasterRepository>(this.UserOutline, repository);
            if (this.NpcUser != null)
                DependentExtensions.SetRepository<MasterRepository>(this.NpcUser, repository);
            if (this.ValiantOutline != null)
                DependentExtensions.SetRepository<MasterRepository>(this.ValiantOutline, repository);
        }
        #endregion // IDependent 実装
    }
}
